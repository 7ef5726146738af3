namespace z
{
    public class ChangeSet
    {
    }
}
