/*
 * Renders the tablet profile page as one native list whose cells are built from factories keyed by
 * template name. The keys cover a header with the profile image, a skins shelf, a badges title and
 * rows of achievement badges. The factory lambdas read ViewModel each time a cell is created, not
 * when the provider is built. Each badge row holds a fixed set of achievement cells bound to an
 * observable collection. The row redraws on every change to that collection, and it drops its
 * subscription when it is rebound or disposed.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.Profile;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms.Platform.Android;
using System.Windows.Input;
using EvdaLor.Views.Main.Tablet;
using EvdaLor.Droid.Widgets.Shelves;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using FFImageLoading.Extensions;
using EvdaLor.Droid.Infrastructure;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Tablet.TabletProfilePageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.TabletProfilePageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class TabletProfilePageRenderer : ListPageView<MyProfileViewModel>
	{
		protected override ViewProvider CreateViewProvider(Context context)
		{
			var viewHolderSelector = new TabletProfileTemplateselector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			// Computed once and shared, so the header's image height and its row height match.
			var profileImageHeight = Const.Profile.ProfileImageHeight.ToPixels();

			viewProvider.RegisterView("HeaderTemplate", ctx => new MyHeaderCell(ctx, ViewModel, Const.RootPage.PanelWidth.ToPixels(), profileImageHeight)
			{
				LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, profileImageHeight)
			});

			viewProvider.RegisterView("SkinsShelfTemplate", ctx => new SkinShelfContainerView(ctx, ViewModel.ShowSkinsCommand));
			viewProvider.RegisterView("BadgesTitleTemplate", ctx => new BadgesHeaderView(ctx));
			// Six badges per row, spread across the fixed general width converted to pixels.
			viewProvider.RegisterView("BadgesRowTemplate", ctx => new BadgesRowView(ctx, 6, Const.General.Width.DpToPixels()));
			return viewProvider;
		}

		/// <summary>
		/// Wraps the skins shelf in a full-width frame. The shelf is created in the constructor but
		/// attached only in PopulateLayout, where it is centred at the fixed general width.
		/// </summary>
		class SkinShelfContainerView : FrameLayout, ICellView
		{
			readonly SkinsShelfView skinShelf;

			public SkinShelfContainerView(Context context, ICommand showSkins)
				: base(context)
			{
				skinShelf = new SkinsShelfView(context, showSkins, 3);
			}

			public void PopulateLayout()
			{
				skinShelf.PopulateLayout();
				AddView(skinShelf, new LayoutParams(Const.General.Width.DpToPixels(), ViewGroup.LayoutParams.WrapContent, GravityFlags.CenterHorizontal));
				LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			}

			public void UpdateData(object data)
			{
				skinShelf.UpdateData(data);
			}
		}

		class BadgesHeaderView : FrameLayout
		{
			public BadgesHeaderView(Context context) : base(context)
			{
				var label = new TextView(context);
				label.Text = AppResources.ProfileBadgesCollection;
				label.Typeface = Themes.Bold;
				// The bottom padding is half the spacing, so the title sits closer to the badge
				// row beneath it.
				label.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing / 2);
				label.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
				label.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.ExtraLargeFontSize);
				label.SetTextColor(Themes.GreyFontColor);

				AddView(label, new LayoutParams(Const.General.Width.DpToPixels(), ViewGroup.LayoutParams.WrapContent, GravityFlags.CenterHorizontal));
				LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			}
		}

		/// <summary>
		/// Lays out count equal square achievement cells in one row. Each cell is hidden or filled
		/// from the bound collection by index.
		/// </summary>
		class BadgesRowView : FrameLayout, ICellView
		{
			readonly int count;
			readonly int width;
			readonly int size;
			readonly FrameLayout layout;
			AchivementCell[] views;
			ObservableCollection<AchievementViewModel> sourceCollection;

			public BadgesRowView(Context context, int count, int width)
				: base(context)
			{
				this.count = count;
				this.width = width;

				// Cell side after removing two spacings per cell. For example, width 600, count 6
				// and Spacing 10 give (600 − 120) / 6 = 80. Integer division drops any remainder.
				this.size = (width - count * Themes.Spacing * 2) / count;
				layout = new FrameLayout(context);
				views = new AchivementCell[count];

				for (int i = 0; i < count; i++)
				{
					// Cells stay Gone until RefreshViews has data for their index.
					views[i] = new AchivementCell(context, this.size) { Visibility = ViewStates.Gone };
				}
			}

			public void PopulateLayout()
			{
				// Cells start one spacing in and step by size plus two spacings. With the example
				// numbers the left edges are 10, 110, … 510, so the last cell ends at 590 and
				// leaves 10 on the right.
				var offset = Themes.Spacing;
				for (int i = 0; i < count; i++)
				{
					layout.AddView(views[i], new FrameLayout.LayoutParams(size, size, GravityFlags.Left | GravityFlags.Top) { LeftMargin = offset });
					offset += size + Themes.Spacing * 2;
					views[i].PopulateLayout();
				}

				AddView(layout, new LayoutParams(width, size, GravityFlags.FillVertical | GravityFlags.CenterHorizontal));

				LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, size);
			}

			public void UpdateData(object data)
			{
				// Unhooks the previous collection first, so a recycled row stops redrawing for
				// data it no longer shows.
				if (sourceCollection != null)
					sourceCollection.CollectionChanged -= OnCollectionChanged;

				// Any data that is not an observable collection of achievements becomes null, and
				// every cell is then hidden.
				sourceCollection = data as ObservableCollection<AchievementViewModel>;

				if (sourceCollection != null)
					sourceCollection.CollectionChanged += OnCollectionChanged;


				RefreshViews(sourceCollection);
			}

			void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
			{
				RefreshViews(sender as ObservableCollection<AchievementViewModel>);
			}

			/// <summary>
			/// Shows the first count items and ignores the rest. With four items and six cells,
			/// cells 0–3 show and cells 4–5 are Gone.
			/// </summary>
			void RefreshViews(IReadOnlyList<AchievementViewModel> collection)
			{
				for (int i = 0; i < count; i++)
				{
					if (collection == null || collection.Count <= i)
					{
						views[i].Visibility = ViewStates.Gone;
					}
					else
					{
						views[i].UpdateData(collection[i]);
						views[i].Visibility = ViewStates.Visible;
					}
				}

			}

			/// <summary>
			/// Unsubscribes so the collection no longer holds a handler pointing at this view after
			/// disposal.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (sourceCollection != null)
				{
					sourceCollection.CollectionChanged -= OnCollectionChanged;
					sourceCollection = null;
				}

				views = null;

				base.Dispose(disposing);
			}
		}
	}
}
