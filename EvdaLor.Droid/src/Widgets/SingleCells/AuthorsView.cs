/*
 * Shows an author list as a row. On the left is a vertical column with a bold heading and one blue
 * name per author; on the right is an author icon. SetAuthors rebuilds the column from scratch on
 * each call.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal sealed class AuthorsView : LinearLayout
	{
		private readonly LinearLayout authorsLayout;

		public AuthorsView(Context context) : base(context)
		{
			Orientation = Orientation.Horizontal;
			SetBackgroundColor(Themes.ReviewBackColor);

			// Bottom padding is zero; only the top and sides get Spacing.
			SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);

			authorsLayout = new LinearLayout(context)
			{
				Orientation = Orientation.Vertical
			};

			var authorsImage = new ImageView(context);
			authorsImage.SetImageResource(Resource.Drawable.icon_author);

			// Width 0 with weight 1 gives the names column all the width left over after the icon.
			AddView(authorsLayout, new LayoutParams(0, LayoutParams.WrapContent, 1));
			// The icon size scales with SubPage.Width: at 350 it is 50.05 by 30.1 before ToPixels
			// and truncation.
			AddView(
				authorsImage,
				new LayoutParams((int) (SubPage.Width*0.143).ToPixels(), (int) (SubPage.Width*0.086).ToPixels())
				{
					LeftMargin = Themes.Spacing,
					Gravity = GravityFlags.Top
				});
		}

		public void SetAuthors(List<Author> authors)
		{
			// Clearing first means repeated calls replace the list instead of adding to it; an
			// empty list leaves only the heading.
			authorsLayout.RemoveAllViews();

			var label = new TextView(base.Context)
			{
				Gravity = (GravityFlags.Left | GravityFlags.CenterVertical),
				Text = AppResources.ComicsAuthors
			};
			label.SetTextColor(Themes.DarkFontColor);
			label.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
			label.Typeface = Themes.Bold;
			authorsLayout.AddView(label);
			foreach (var data in authors)
			{
				var name = new TextView(base.Context)
				{
					Gravity = (GravityFlags.Left | GravityFlags.CenterVertical),
					Text = data.Name
				};
				name.SetTextColor(Themes.BlueFontColor);
				name.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
				name.Typeface = Themes.Regular;

				authorsLayout.AddView(
					name,
					new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
					{
						TopMargin = (Themes.Spacing / 2)
					});
			}
		}
	}
}
