/*
 * Contract for anything that can be scrolled back to its start.
 */
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	public interface IScrollable
	{
		void ScrollToStart();
	}
}
