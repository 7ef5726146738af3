namespace km9Z07KyG4un7JGUXMK
{
    /// <summary>
    /// Base of the tweens that blend one value; the behaviour is in f.InnerTween.
    /// </summary>
    public class ScalarTween : f.InnerTween
    {
    }
}
