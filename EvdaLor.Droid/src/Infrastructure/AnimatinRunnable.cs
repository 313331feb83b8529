/*
 * Runs a time-based animation on a view's UI thread. StartAsync starts a stopwatch and posts
 * itself every minStep milliseconds. Each Run turns elapsed time into a progress between 0 and 1,
 * builds a state with stateFunction and passes it to drawAction. Within one step of the duration
 * it draws state 1 and completes the returned task, and Abort sets duration to 0 so the next Run
 * does that.
 */
namespace EvdaLor.Droid.Infrastructure
{
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using Java.Lang;
    using Object = Java.Lang.Object;
    using View = Android.Views.View;

	public class AnimatinRunnable<T> : Object, IRunnable
	{
	    private readonly int minStep;
	    private readonly View view;
	    private readonly Action<T> drawAction;
	    private readonly Func<float, T> stateFunction;
	    private readonly TaskCompletionSource<bool> tcs;
        private readonly Stopwatch stopwatch;
        private int duration;

	    public AnimatinRunnable(View view, int duration, Action<T> drawAction, Func<float, T> stateFunction, int minStep = 10)
	    {
	        this.view = view;
	        this.duration = duration;
	        this.drawAction = drawAction;
	        this.stateFunction = stateFunction;
	        this.minStep = minStep;

	        stopwatch = new Stopwatch();
            tcs = new TaskCompletionSource<bool>();
	    }

	    public Task StartAsync()
	    {
	        stopwatch.Start();
            view.PostDelayed(this, minStep);
            return tcs.Task;
	    }

	    public void Abort()
	    {
	        duration = 0;
	    }

	    public void Run()
	    {
	        var elapsed = stopwatch.ElapsedMilliseconds;
	        // Example: duration 300 and minStep 10 finish on the first Run at 290 ms or later.
	        if (elapsed >= duration - minStep)
	        {
	            drawAction(stateFunction(1));
	            tcs.SetResult(true);
	        }
	        else
	        {
	            var progress = (float)elapsed/duration;
	            drawAction(stateFunction(progress));
	            view.PostDelayed(this, minStep);
	        }
	    }
	}
}
