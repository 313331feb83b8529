/*
 * Registers the Android renderer for NativeListView<LeaderBoardRow> and supplies its cells. Each
 * cell stacks a background strip, a horizontal row (position, avatar, nickname, cup icon, score,
 * disclosure arrow) and a full-size FadeButton. UpdateData restyles a cell only when its IsSelf
 * flag flips, then refills the texts, the command and the avatar, because the list reuses cells
 * for different rows. Fonts, colours and bitmaps are static, so the cell class loads them once and
 * every cell shares them.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Controls.Collections;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ViewExtensions = EvdaLor.Droid.Infrastructure.ViewExtensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.Collections.NativeListView<EvdaLor.DataModel.LeaderBoardRow>), typeof(EvdaLor.Droid.Renderers.NativeCollections.LeaderbordListViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class LeaderbordListViewRenderer : NativeListViewRenderer<LeaderBoardRow>
	{
		/// <summary>
		/// Factory the base renderer calls for each new cell; getHeight is passed through so the
		/// cell can size its parts from the row height.
		/// </summary>
		protected override CellView CreateCell(Context context, Func<int> getHeight)
		{
			return new LeaderBoardCell(context, getHeight);
		}

		private sealed class LeaderBoardCell : CellView
		{
			public LeaderBoardCell(Context context, Func<int> getHeight) : base(context, getHeight)
			{
				SetBackgroundResource(Resource.Drawable.White_Background);

				background = new Android.Views.View(context);
				background.SetBackgroundColor(CellBackgroundColor);
				position = new TextView(context) {Typeface = Font};
				avatar = new AvatarWidget(context);
				nickname = new TextView(context) {Typeface = Font};
				cupView = new ImageView(context);
				score = new TextView(context) {Typeface = Font};
				disclosure = new ImageView(context);
				button = new FadeButton(context);

				position.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
				nickname.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
				score.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);

				score.Gravity = GravityFlags.CenterVertical | GravityFlags.End;
				position.Gravity = GravityFlags.Center;
				nickname.Gravity = GravityFlags.CenterVertical | GravityFlags.Start;

				disclosure.SetImageBitmap(DisclosureImage);
				cupView.SetImageBitmap(OrangeCupImage);

				int spacing = Themes.Spacing;
				int halfSpacing = spacing / 2;

				score.SetPadding(halfSpacing, 0, halfSpacing, 0);
				nickname.SetPadding(spacing, 0, spacing, 0);

				// Row height minus Themes.Spacing; e.g. getHeight 100 and spacing 16 give 84, so
				// the avatar is 84 + 8 = 92 px wide and the background strip (int)(84 * 0.85) = 71
				// px tall.
				int cellHeight = getHeight() - spacing;

				// Children line up left to right in the order added; the nickname has width 0 and
				// weight 1, so it takes whatever width the fixed and wrap-content views leave.
				infoLayout = new LinearLayout(context) {Orientation = Orientation.Horizontal};
				infoLayout.SetClipChildren(false);
				infoLayout.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
				infoLayout.AddView(position, new LinearLayout.LayoutParams((SubPage.Width * 0.07).ToPixels(), LayoutParams.MatchParent));
				infoLayout.AddView(avatar, new LinearLayout.LayoutParams(cellHeight + halfSpacing, LayoutParams.MatchParent));
				infoLayout.AddView(nickname, new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 1));
				infoLayout.AddView(cupView, new LinearLayout.LayoutParams(ViewExtensions.ToPixels(Profile.IconWidth), LayoutParams.MatchParent));
				infoLayout.AddView(score, new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent));
				infoLayout.AddView(disclosure, new LinearLayout.LayoutParams(spacing, LayoutParams.MatchParent));

				// Later children draw above earlier ones, so the background sits behind the info
				// row and the button covers the whole cell on top.
				AddView(background, new FrameLayout.LayoutParams(LayoutParams.MatchParent, (int) (cellHeight * 0.85), GravityFlags.CenterVertical));
				AddView(infoLayout, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
				AddView(button, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
			}

			public override void UpdateData(LeaderBoardRow data)
			{
				// isSelf starts false, matching the non-self styling set in the constructor, so
				// colours and images change only when a reused cell switches between the user's
				// own row and another row.
				if (isSelf != data.IsSelf)
				{
					isSelf = data.IsSelf;

					if (data.IsSelf)
					{
						// Hiding the button also stops taps on the user's own row from running
						// NavigateCommand.
						background.SetBackgroundColor(OrangeColor);
						position.SetTextColor(WhiteColor);
						score.SetTextColor(WhiteColor);
						nickname.SetTextColor(WhiteColor);
						disclosure.Visibility = ViewStates.Invisible;
						cupView.SetImageBitmap(WhiteCupImage);
						button.Visibility = ViewStates.Invisible;
					}
					else
					{
						background.SetBackgroundColor(CellBackgroundColor);
						position.SetTextColor(DarkColor);
						score.SetTextColor(DarkColor);
						nickname.SetTextColor(DarkColor);
						disclosure.Visibility = ViewStates.Visible;
						cupView.SetImageBitmap(OrangeCupImage);
						button.Visibility = ViewStates.Visible;
					}
				}

				position.Text = data.Position.ToString();
				nickname.Text = data.User.NickName;
				score.Text = data.Score.ToString();

				// The row itself is the command parameter, so the command knows which entry was
				// tapped.
				button.Command = data.NavigateCommand;
				button.CommandParameter = data;

				avatar.SetData(data.User.SmallAvatarUrl, data.User.Badge);

				// Score is wrap-content and the texts just changed, so the row is marked to lay
				// out its children again.
				infoLayout.ForceLayout();
			}

			/// <summary>
			/// Tracks the styling the cell currently shows, so UpdateData can skip restyling.
			/// </summary>
			private bool isSelf;
			private readonly LinearLayout infoLayout;
			private readonly FadeButton button;
			private readonly Android.Views.View background;
			private readonly TextView position;
			private readonly AvatarWidget avatar;
			private readonly TextView nickname;
			private readonly ImageView cupView;
			private readonly TextView score;
			private readonly ImageView disclosure;

			/// <summary>
			/// Static initialisers run once for the class; the resource lookups cast to
			/// Xamarin.Forms.Color, so each key must exist in the application resources.
			/// </summary>
			private static readonly Typeface Font = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, $"Fonts/{Fonts.BoldFont}");
			private static readonly Android.Graphics.Color CellBackgroundColor = ((Xamarin.Forms.Color) Xamarin.Forms.Application.Current.Resources["LeaderbordRowBack"]).ToAndroid();
			private static readonly Android.Graphics.Color WhiteColor = ((Xamarin.Forms.Color) Xamarin.Forms.Application.Current.Resources["WhiteFontColor"]).ToAndroid();
			/// <summary>
			/// The highlight for the user's own row takes its value from Themes.BlueNormalColor.
			/// </summary>
			private static readonly Android.Graphics.Color OrangeColor = Themes.BlueNormalColor;
			private static readonly Android.Graphics.Color DarkColor = ((Xamarin.Forms.Color) Xamarin.Forms.Application.Current.Resources["DarkFontColor"]).ToAndroid();
			private static readonly Bitmap OrangeCupImage = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.orange_cup);
			private static readonly Bitmap WhiteCupImage = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.white_cup);
			private static readonly Bitmap DisclosureImage = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.Disclosure);
		}
	}
}
