/*
 * Base class for sequence animators bound to a StruWalkerControl. It holds the current animation
 * time, the total length and a speed multiplier, which subclasses read in their Update overrides.
 * It also turns the Enabled flag into start and stop hooks; the base Update and both hooks do
 * nothing.
 */
using System;

namespace TALLENEX.Applications.StruWalker.Controls
{
        public class BaseSequenceAnimator
        {
            private StruWalkerControl mStruWalkerControl;

            private TimeSpan mAnimationTime;
            private TimeSpan mTotalAnimationTime;

            private bool mEnabled;

            /// <summary>
            /// Multiplies frame time in subclass updates; 2.0 turns a 0.02 s frame into 0.04 s of
            /// animation.
            /// </summary>
            private double mAnimationSpeedModifier = 1.0;

            public BaseSequenceAnimator(StruWalkerControl struWalkerControl)
            {
                mStruWalkerControl = struWalkerControl;
            }

            public StruWalkerControl StruWalkerControl
            {
                get { return mStruWalkerControl; }
                set { mStruWalkerControl = value; }
            }

            public bool Enabled
            {
                get { return mEnabled; }
                // Every assignment fires a hook, even when the value is unchanged: true calls
                // OnAnimationStarted and false calls OnAnimationStopped.
                set
                {
                    mEnabled = value;
                    if (mEnabled) OnAnimationStarted();
                    else OnAnimationStopped();
                }
            }

            public TimeSpan AnimationTime
            {
                get { return mAnimationTime; }
                set { mAnimationTime = value; }
            }

            public TimeSpan AnimationTotalTime
            {
                get { return mTotalAnimationTime; }
                set { mTotalAnimationTime = value; }
            }

            public double AnimationSpeedModifier
            {
                get { return mAnimationSpeedModifier; }
                set { mAnimationSpeedModifier = value; }
            }

            public virtual void Update(TimeSpan elapsedTime)
            {
            }

            protected virtual void OnAnimationStarted()
            {
            }

            protected virtual void OnAnimationStopped()
            {
            }
        }
    
}
