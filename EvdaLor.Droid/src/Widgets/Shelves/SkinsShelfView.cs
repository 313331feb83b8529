/*
 * Shows a vertical block with a bold "Skins" title, a "Show all" button bound to the supplied
 * command, and below it a horizontally scrolling strip of achievement skins with an arrows
 * overlay. Callers construct the view, call PopulateLayout once to assemble the header and strip,
 * then pass an ObservableCollection of AchievementViewModel to UpdateData. That collection goes
 * through SkinsRecyclerView to its ShelfAdapter, which creates SkinCell views and binds each item.
 * The shelf and the adapter both listen to the same collection; the shelf listens only to show or
 * hide the arrows when the count passes visibleSkins.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Profile;
using FFImageLoading;
using FFImageLoading.Extensions;
using FFImageLoading.Views;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using ExtRecyclerView = EvdaLor.Droid.Controls.ExtRecyclerView;
using LayoutDirection = Android.Views.LayoutDirection;
using View = Android.Views.View;
using static Android.Views.ViewGroup.LayoutParams;

namespace EvdaLor.Droid.Widgets.Shelves
{
	internal class SkinsShelfView : LinearLayout, ICellView
	{
		/// <summary>
		/// visibleSkins is the number of skins that fit without scrolling, and the arrows appear
		/// only when the collection holds more. Child views are created here but are not attached
		/// until PopulateLayout.
		/// </summary>
		public SkinsShelfView(Context context, ICommand navigateToSeriesPageCommand, int visibleSkins = 3)
			: base(context)
		{
			this.visibleSkins = visibleSkins;
			shelfView = new SkinsRecyclerView(context);
			arrowsWiget = new ArrowsWiget(context);
			headerView = new FrameLayout(context);
			titleView = new TextView(Context) {Typeface = Themes.Bold, Text = AppResources.Skins};
			showAllView = new WithArrowButton(Context) {Text = AppResources.ShowAll, Command = navigateToSeriesPageCommand};
			shelfArea = new FrameLayout(context);

			titleView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.ExtraLargeFontSize);
			titleView.SetTextColor(Themes.GreyFontColor);
			Orientation = Orientation.Vertical;
		}

		/// <summary>
		/// Must run once after construction, because calling it again would add child views that
		/// already have a parent, which Android rejects.
		/// </summary>
		public void PopulateLayout()
		{
			var spacing = General.Spacing.ToPixels();
			headerView.SetPadding(spacing, spacing, spacing, 0);
			headerView.AddView(titleView, new FrameLayout.LayoutParams(MatchParent, WrapContent)
			                              {
				                              Gravity = GravityFlags.CenterVertical | GravityFlags.Left
			                              });
			// Added after the title with default FrameLayout params, so it is drawn over the title
			// inside the same header frame.
			headerView.AddView(showAllView);
			AddView(headerView, new FrameLayout.LayoutParams(MatchParent, WrapContent));
			shelfArea.AddView(shelfView);
			// Added after the recycler so the arrows draw on top of it in the shared FrameLayout.
			shelfArea.AddView(arrowsWiget);
			AddView(shelfArea, MatchParent, WrapContent);
		}

		/// <summary>
		/// Detaches from the previous collection before attaching to the new one, so a replaced
		/// collection no longer drives the arrows. Anything other than
		/// ObservableCollection&lt;AchievementViewModel&gt;, including null, leaves collection
		/// null; the adapter then shows an empty list, and the lifted comparison null &gt;
		/// visibleSkins is false, which hides the arrows.
		/// </summary>
		public void UpdateData(object data)
		{
			if (collection != null)
			{
				collection.CollectionChanged -= OnCollectionChanged;
			}

			collection = data as ObservableCollection<AchievementViewModel>;

			if (collection != null)
			{
				collection.CollectionChanged += OnCollectionChanged;
			}

			shelfView.Items = collection;
			// With visibleSkins 3, four items give Visible and three give Invisible.
			arrowsWiget.Visibility = collection?.Count > visibleSkins ? ViewStates.Visible : ViewStates.Invisible;
		}

		/// <summary>
		/// Re-evaluates the arrows after any add, remove or reset, reading the count from the
		/// sender, which is the collection subscribed in UpdateData.
		/// </summary>
		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			var collection = (ObservableCollection<AchievementViewModel>)sender;
			arrowsWiget.Visibility = collection.Count > visibleSkins ? ViewStates.Visible : ViewStates.Invisible;
		}

		/// <summary>
		/// Unsubscribes so that the collection no longer calls into this disposed view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (collection != null)
			{
				collection.CollectionChanged -= OnCollectionChanged;
			}
		}

		private readonly int visibleSkins;
		private readonly SkinsRecyclerView shelfView;
		private readonly FrameLayout headerView;
		private readonly WithArrowButton showAllView;
		private readonly TextView titleView;
		private readonly FrameLayout shelfArea;
		private readonly ArrowsWiget arrowsWiget;
		private ObservableCollection<AchievementViewModel> collection;

		/// <summary>
		/// Horizontal RecyclerView with one SkinCell per item; its height is fixed from the first
		/// created cell rather than measured from its content.
		/// </summary>
		private sealed class SkinsRecyclerView : ExtRecyclerView
		{
			public SkinsRecyclerView(Context context)
				: base(context)
			{
				spacing = General.Spacing.ToPixels();
				adapter = new ShelfAdapter(this);
				AddItemDecoration(new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(spacing)));
				SetLayoutManager(new ShelfLayoutManager(context));
				// отключаем анимацию при всех обновлениях данных
				SetItemAnimator(null);
				// Declares that adapter changes never alter the recycler's own size, which matches
				// the height being set once in CreateCellView.
				HasFixedSize = true;
				HorizontalScrollBarEnabled = true;
				VerticalScrollBarEnabled = false;
				SetAdapter(adapter);
			}

			/// <summary>
			/// Forwards to the adapter, whose setter turns null into an empty collection, so the
			/// getter does not return null.
			/// </summary>
			public ObservableCollection<AchievementViewModel> Items
			{
				get
				{
					return adapter.Items;
				}
				set
				{
					adapter.Items = value;
				}
			}

			/// <summary>
			/// Called by the adapter for each new view holder, and every cell gets the same fixed
			/// pixel size from the profile constants. The first call also fixes the recycler's own
			/// height, which relies on LayoutParameters already existing; they exist once the
			/// recycler has been added to shelfArea.
			/// </summary>
			private ICellView CreateCellView()
			{
				var width = Const.Profile.ProfileSkinWidth.ToPixels();
				var height = Const.Profile.ProfileSkinHeight.ToPixels();
				var skinCell = new SkinCell(Context, width, height)
				               {
					               LayoutParameters = new LayoutParams(width, height)
				               };

				if (!isHeightSet)
				{
					isHeightSet = true;
					// Cell height plus one spacing above and below: a 200 px cell with 16 px
					// spacing makes the strip 232 px tall.
					LayoutParameters.Height = height + 2*spacing;
				}
				return skinCell;
			}

			private readonly ShelfAdapter adapter;
			private readonly int spacing;
			private bool isHeightSet;

			private class ShelfLayoutManager : LinearLayoutManager
			{
				/// <summary>
				/// Orientation 0 is horizontal, and the layout is not reversed.
				/// </summary>
				public ShelfLayoutManager(Context context) : base(context, 0, false)
				{
					extraSpace = SubPage.Width.ToPixels();
				}

				/// <summary>
				/// One SubPage width of extra space makes the manager lay out items beyond the
				/// visible edge ahead of scrolling; a width of zero falls back to the default.
				/// </summary>
				protected override int GetExtraLayoutSpace(RecyclerView.State state)
				{
					return extraSpace == 0 ? base.GetExtraLayoutSpace(state) : extraSpace;
				}

				private readonly int extraSpace;
			}

			/// <summary>
			/// One skin: a coloured circle at the bottom centre with a circular button over it, and
			/// the skin image across the top.
			/// </summary>
			private class SkinCell : ViewGroup, ICellView
			{
				public SkinCell(Context context, int width, int height)
					: base(context)
				{
					circle = new Shape
					         {
						         ShapeType = ShapeType.Circle,
						         Color = LockedColor
					         };
					// The rectangles are kept in dp, converted from the pixel size passed in.
					var widthDp = width.PixelsToDp();
					var heightDp = height.PixelsToDp();
					var skinWidth = widthDp*Const.Profile.SkinCircleWidthCoeff;

					downSampleWidth = width;
					backgroundView = new ShapeView(circle, context);
					iconView =  new ImageViewAsync(context);
					button = new CircleFadeButton(context);
					// For a 100 by 130 dp cell and a coefficient of 0.8, the circle is 80 dp wide
					// at x 10 and y 50, so it is centred horizontally and touches the bottom edge.
					circleRect = new Rectangle((widthDp - skinWidth)/2, heightDp - skinWidth, skinWidth, skinWidth);
					// The icon spans the full width from the top, and its height is the width
					// divided by SkinWidthHeight.
					iconRect = new Rectangle(0, 0, widthDp, widthDp / Const.Profile.SkinWidthHeight);
				}

				/// <summary>
				/// Each child is measured to its fixed rectangle before base.OnMeasure sets this
				/// cell's size from the specs, which come from the fixed LayoutParams given in
				/// CreateCellView.
				/// </summary>
				protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
				{
					backgroundView.Measure(circleRect);
					button.Measure(circleRect);
					iconView.Measure(iconRect);
					base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
				}

				/// <summary>
				/// Children go to their fixed rectangles, and the passed bounds are ignored.
				/// </summary>
				protected override void OnLayout(bool changed, int l, int t, int r, int b)
				{
					backgroundView.Layout(circleRect);
					button.Layout(circleRect);
					iconView.Layout(iconRect);
				}

				/// <summary>
				/// The button is added last, so it draws on top and gets touches first where it
				/// overlaps the others.
				/// </summary>
				public void PopulateLayout()
				{
					AddView(backgroundView);
					AddView(iconView);
					AddView(button);
				}

				/// <summary>
				/// On each bind of a possibly recycled cell the command and its parameter are
				/// replaced, but the circle colour is redrawn only when the achieved state differs
				/// from the previously bound item. On the first bind old is null, so null !=
				/// IsAchived is true and the colour is set.
				/// </summary>
				public void UpdateData(object newData)
				{
					var newItem = (AchievementViewModel) newData;
					button.Command = newItem.NavigateCommand;
					button.CommandParameter = newItem.Achievement;

					if (old?.Achievement.IsAchived != newItem.Achievement.IsAchived)
					{
						circle.Color = newItem.Achievement.IsAchived
							? ActiveColor
							: LockedColor;
						backgroundView.Invalidate();
					}

					// The image request starts on every bind, waits 250 ms and is downsampled to
					// the cell's pixel width.
					ImageService.Instance.LoadUrl(newItem.Achievement.LargeImage).Delay(250).DownSample(downSampleWidth).Into(iconView);

					old = newItem;
				}

				/// <summary>
				/// Read once from application resources, so both keys must exist when SkinCell is
				/// first used.
				/// </summary>
				private static readonly Color ActiveColor = (Color) Application.Current.Resources["EnabledGrey"];
				private static readonly Color LockedColor = (Color) Application.Current.Resources["LockedGrey"];

				private readonly int downSampleWidth;
				private readonly Rectangle circleRect;
				private readonly Rectangle iconRect;
				private readonly ShapeView backgroundView;
				private readonly Shape circle;
				private readonly ImageViewAsync iconView;
				private readonly CircleFadeButton button;
				private AchievementViewModel old;
			}

			/// <summary>
			/// Connects the ObservableCollection to the RecyclerView: cells are created through the
			/// owning recycler, and collection changes are forwarded to NotifyChanged.
			/// </summary>
			private class ShelfAdapter : ExtAdapter
			{
				public ShelfAdapter(SkinsRecyclerView recyclerView) : base(recyclerView)
				{
					this.recyclerView = recyclerView;
					// Stable ids come from Achievement.Id, so each item in a collection needs a
					// distinct id.
					HasStableIds = true;
				}

				public override int ItemCount
				{
					get { return Items.Count; }
				}

				public ObservableCollection<AchievementViewModel> Items
				{
					get
					{
						return items;
					}
					// Moves the subscription from the old collection to the new one. Items is
					// never null, because null is replaced by an empty collection and the field
					// starts empty.
					set
					{
						items.CollectionChanged -= OnCollectionChanged;
						items = value ?? new ObservableCollection<AchievementViewModel>();
						NotifyChanged();
						items.CollectionChanged += OnCollectionChanged;
					}
				}

				public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
				{
					var bindingHolder = (CellHolder) holder;
					bindingHolder.UpdateData(Items[position]);
				}

				/// <summary>
				/// viewType is ignored because every item uses the same SkinCell, and
				/// PopulateLayout runs before the cell is ever bound.
				/// </summary>
				protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
				{
					var cell = recyclerView.CreateCellView();
					cell.PopulateLayout();
					return new CellHolder((View) cell);
				}

				public override long GetItemId(int position)
				{
					return Items[position].Achievement.Id;
				}

				/// <summary>
				/// Passes the change details on, unlike the Items setter, which calls NotifyChanged
				/// without them.
				/// </summary>
				private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
				{
					NotifyChanged(args);
				}

				private readonly SkinsRecyclerView recyclerView;

				private ObservableCollection<AchievementViewModel> items = new ObservableCollection<AchievementViewModel>();
			}
		}
	}
}
