namespace Eq76Ee7Ysek57i4PiTL
{
    /// <summary>
    /// What an AnimationController does once every entry is done.
    /// </summary>
    public enum PlaybackState
    {
        Once,
        Loop,
        Hold,
        Pause
    }
}
