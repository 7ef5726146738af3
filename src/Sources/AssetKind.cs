namespace Sources
{
    /// <summary>
    /// The rectangle a locator is measured in: the sprite's controller's Bounds, the primary
    /// screen, or none (the origin).
    /// </summary>
    public enum AssetKind
    {
        Default = 0,
        Screen = 1,
        Origin = 5
    }
}
