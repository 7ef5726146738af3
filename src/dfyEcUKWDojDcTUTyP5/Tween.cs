namespace dfyEcUKWDojDcTUTyP5
{
    /// <summary>
    /// Base of the tweens that move a sprite; the behaviour is in f.InnerTween.
    /// </summary>
    public class Tween : f.InnerTween
    {
    }
}
