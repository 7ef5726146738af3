namespace ENCbj3jfWjcXrCTkmJv
{
    /// <summary>
    /// A path whose location is read at a position from 0 (its start) to 1 (its end).
    /// </summary>
    public interface ISteppedMover
    {
        float Position { get; set; }
    }
}
