/*
 * Compact cell sized three to a row: a width of 360 with spacing 12 gives (360 − 48) / 3 = 104 per
 * cell.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal class ThreeInRowView : BaseShelfSingleCell
	{
		public ThreeInRowView(Context context)
			: base(context, 0, (SubPage.Width - 4*General.Spacing)/3, true)
		{
		}
	}
}
