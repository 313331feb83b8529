/*
 * Plain detail shelf cell that adds nothing to its base; the second constructor also accepts an
 * explicit cover width.
 */
using Android.Content;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal class SimpleDatailsView : BaseShelfDetailSingleCell
	{
		public SimpleDatailsView(Context context, bool inSubPage) : base(context, inSubPage)
		{
		}

		public SimpleDatailsView(Context context, double coverWidth, bool inSubPage = false) : base(context, coverWidth, inSubPage)
		{
		}
	}
}
