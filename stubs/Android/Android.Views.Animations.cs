// Stand-in for Mono.Android's Android.Views.Animations: Animation and TranslateAnimation, as the
// Android head calls them. Nothing moves here: a started animation ends after its duration.
using System;

namespace Android.Views.Animations
{
    public enum Dimension
    {
        RelativeToSelf = 1,
    }

    public abstract class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal void Run()
        {
            View.Schedule(() => AnimationEnd?.Invoke(this, new AnimationEndEventArgs()), Duration);
        }

        public class AnimationEndEventArgs : EventArgs
        {
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        {
        }
    }
}
