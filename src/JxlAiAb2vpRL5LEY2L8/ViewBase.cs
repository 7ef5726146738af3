namespace JxlAiAb2vpRL5LEY2L8
{
    public class ViewBase
    {
    }
}
