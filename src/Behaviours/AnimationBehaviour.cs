/*
 * Holds an AnimationController reference and offers overridable Start, Update, Reset and Stop
 * hooks, which do nothing in this base, with Update returning false. Construction only runs
 * InitializeRuntime, which calls EmptyStubs.EmptyStub.DoNothing.
 */
using System.Runtime.CompilerServices;
using Animation;

namespace Behaviours
{
    public class AnimationBehaviour : Ax4dFFwjQxsuky1WGLQ.AnimationClock
    {
        /// <summary>
        /// Null until the Animation setter runs; nothing in this class assigns it.
        /// </summary>
        private AnimationController animation;
        public AnimationController Animation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                AnimationController current = this.animation;
                return current;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.animation = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Start()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Update(long a)
        {
            bool e = false;
            return e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Stop()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBehaviour()
        {
            InitializeRuntime();
        }

        /// <summary>
        /// IsReady and IsBlocked read no state and give fixed results, true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            bool result = true;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBlocked()
        {
            bool result = false;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            EmptyStubs.EmptyStub.DoNothing();
        }
    }
}
