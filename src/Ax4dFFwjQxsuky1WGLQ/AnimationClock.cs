using Animation;

namespace Ax4dFFwjQxsuky1WGLQ
{
    /// <summary>
    /// What an AnimationController drives: it is pointed back at its controller, started when its
    /// offset is reached, updated with the time since then until Update returns false, stopped when
    /// done and reset when the set loops.
    /// </summary>
    public interface AnimationClock
    {
        AnimationController Animation { set; }

        void Start();

        void Stop();

        void Reset();

        bool Update(long elapsedMs);
    }
}
