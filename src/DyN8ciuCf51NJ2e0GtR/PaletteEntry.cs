namespace DyN8ciuCf51NJ2e0GtR
{
    public class PaletteEntry
    {
    }
}
