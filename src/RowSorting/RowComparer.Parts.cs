namespace RowSorting
{
    public partial class RowComparer
    {
        internal static void InitializeInstance(RowComparer a)
        {
        }
    }
}
