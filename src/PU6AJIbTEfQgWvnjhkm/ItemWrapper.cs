namespace PU6AJIbTEfQgWvnjhkm
{
    public class ItemWrapper
    {
    }
}
