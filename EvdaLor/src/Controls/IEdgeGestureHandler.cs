/*
 * Edge gesture callbacks: may veto the start, then receive recognition, position changes or
 * cancellation.
 */
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	public interface IEdgeGestureHandler
	{
		bool ShouldBegan();
		void Recognized(Point currentPosition);
	    void Canceled();
        void PositionChanged(Point currentPosition);
	}
}
