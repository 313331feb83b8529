/*
 * Renders the user profile page as one RecyclerView on a four-column grid: a header cell, an
 * optional skins shelf, a badges heading and then one grid cell per badge. The renderer feeds the
 * view model's Badges and Skins collections into the nested adapter. The adapter calls back into
 * the renderer through IViewFactory to build the native view for each row type. Row positions
 * depend on whether Skins is empty, and the adapter, the span lookup and the item decoration all
 * use GetItemViewType to classify a position. A lock and a disposed flag stop view model updates
 * from reaching the adapter after disposal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.Profile;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Profile;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Profile.NativeUserProfilePageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.UserProfilePageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    class UserProfilePageViewRenderer : NativeContentViewRenderer<ExtRecyclerView, UserProfileViewModel>, IViewFactory
    {
        ProfilePageAdapter adapter;
        /// <summary>
        /// Shared by UpdateData and Dispose so an update cannot interleave with disposal; once
        /// disposed is set, later updates are dropped.
        /// </summary>
        readonly object locker = new object();
        bool disposed;

        protected override ExtRecyclerView CreateControl(Context context)
        {
            var recycler = new ExtRecyclerView(context);

            adapter = new ProfilePageAdapter(this, recycler);
            // Four spans in vertical orientation (1). SpanSizeLookup gives each badge one span, so
            // badges fill rows of four, and every other row takes the full width.
            var span = new GridLayoutManager(context, 4, 1, false);
            span.SetSpanSizeLookup(new SpanSizeLookup(adapter));
            recycler.SetLayoutManager(span);
            // With no item animator, the ranges the adapter reports through NotifyChanged are
            // applied without animation.
            recycler.SetItemAnimator(null);
            recycler.HasFixedSize = true;
            recycler.HorizontalScrollBarEnabled = false;
            recycler.VerticalScrollBarEnabled = true;

            recycler.AddItemDecoration(new SpaceItemDecoration(Themes.Spacing));
            recycler.SetAdapter(adapter);
            recycler.SetItemViewCacheSize(50);

            return recycler;
        }

        protected override void OnViewModelChanged(UserProfileViewModel oldValue, UserProfileViewModel newValue)
        {
            UpdateData(newValue);
        }

        protected override void OnViewModelPropertyChanged(UserProfileViewModel viewModel, PropertyChangedEventArgs args)
        {
            // Any property change re-pushes both collections; the Skins setter ignores an
            // identical reference, but the Badges setter always reports its whole range removed
            // and added again.
            UpdateData(viewModel);
        }

        /// <summary>
        /// Called from the adapter's OnCreateViewHolder with a type from GetItemViewType; any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        public View CreateView(int viewType)
        {
            if (viewType == ProfilePageAdapter.BadgeId)
            {
                return new AchivementCell(Context, Const.Profile.BadgeSize.ToPixels());
            }
            if (viewType == ProfilePageAdapter.SkinsShelfId)
            {
                // ViewModel is read when the cell is created, not when it is bound.
                return new SkinsShelfView(Context, ViewModel.ShowSkinsCommand, 3);
            }
            if (viewType == ProfilePageAdapter.HeaderId)
            {
                var width = Const.SubPage.Width.ToPixels();
                // The height is 0.782 of the sub-page width, so the header keeps a fixed aspect
                // ratio; the explicit LayoutParameters fix both sizes in pixels.
                var height = (Const.SubPage.Width * 0.782).ToPixels();
                return new UserHeaderCell(Context, ViewModel, width, height) { LayoutParameters = new ViewGroup.LayoutParams(width, height) };
            }

            if (viewType == ProfilePageAdapter.BadgesHeaderId)
            {
                var layout = new FrameLayout(Context);
                var textView = new TextView(Context) { Typeface = Themes.Bold, Text = AppResources.ProfileBadgesCollection };
                textView.SetTextSize(ComplexUnitType.Dip, Const.Fonts.ExtraLargeFontSize);
                textView.SetTextColor(Themes.GreyFontColor);
                layout.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
                layout.AddView(textView, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) { Gravity = GravityFlags.Left | GravityFlags.CenterVertical });
                return layout;
            }

            throw new ArgumentOutOfRangeException(nameof(viewType));
        }

        void UpdateData(UserProfileViewModel viewModel)
        {
            lock (locker)
            {
                if (disposed) return;
                // Badges is assigned before Skins, so the badge remove and add ranges are computed
                // with the skins row count from before this update.
                adapter.Badges = viewModel.Badges;
                adapter.Skins = viewModel.Skins;
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                disposed = true;
                // adapter is only created in CreateControl, hence the null check. Clearing Badges
                // also detaches the CollectionChanged handler from the view model's collection.
                if (disposing && adapter != null)
                    adapter.Badges = null;
            }
            base.Dispose(disposing);
        }

        class SpaceItemDecoration : RecyclerView.ItemDecoration
        {
            readonly int spacing;

            public SpaceItemDecoration(int spacing)
            {
                this.spacing = spacing;
            }

            /// <summary>
            /// Every row gets bottom spacing; badge cells also get left and right spacing so
            /// neighbouring grid cells are separated.
            /// </summary>
            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                var adapter = (ProfilePageAdapter)parent.GetAdapter();
                var pos = parent.GetChildLayoutPosition(view);
                var vType = adapter.GetItemViewType(pos);

                if (vType == ProfilePageAdapter.BadgeId)
                {
                    outRect.Left = spacing;
                    outRect.Right = spacing;
                }

                outRect.Bottom = spacing;
            }
        }

        class SpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            readonly ProfilePageAdapter adapter;

            public SpanSizeLookup(ProfilePageAdapter adapter)
            {
                this.adapter = adapter;
            }

            public override int GetSpanSize(int position)
            {
                var vType = adapter.GetItemViewType(position);

                return vType == ProfilePageAdapter.BadgeId ? 1 : 4;
            }
        }

        /// <summary>
        /// With skins, positions are 0 header, 1 skins shelf, 2 badges heading, 3 and up badges.
        /// Without skins the shelf row is absent and every later row shifts up by one.
        /// </summary>
        class ProfilePageAdapter : ExtRecyclerView.ExtAdapter
        {
            public const int HeaderId = 1;
            public const int SkinsShelfId = 2;
            public const int BadgesHeaderId = 3;
            public const int BadgeId = 4;

            readonly IViewFactory viewFactory;
            ObservableCollection<AchievementViewModel> badges;
            ObservableCollection<AchievementViewModel> skins = new ObservableCollection<AchievementViewModel>();

            public ProfilePageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(recycler)
            {
                this.viewFactory = viewFactory;
                HasStableIds = true;
            }

            public override long GetItemId(int position)
            {
                var vType = GetItemViewType(position);
                // For example, badge Id 7 gives 4 + 700 = 704; the header, shelf and heading rows
                // use their view type 1, 2 or 3 as their id.
                if (vType == BadgeId)
                {
                    var badge = (AchievementViewModel)GetItem(vType, position);
                    // берем id бейджа и умножаем его на некоторое число, а потом еще добавляем его тип,
                    // чтобы тип не влиял на дублирование ids
                    return vType + 100 * ((long)badge.Achievement.Id);
                }
                return vType;
            }

            public override int ItemCount
            {
                get
                {
                    // For example, 5 badges and 2 skins give 5 + 1 + 2 = 8 rows; a null Badges
                    // counts as 0, and the fixed 2 are the header and the badges heading.
                    var count = Badges?.Count ?? 0;

                    if (Skins?.Count > 0)
                        count++;

                    return count + 2;
                }
            }

            public ObservableCollection<AchievementViewModel> Skins
            {
                get => skins;
                set
                {
                    if(ReferenceEquals(skins, value))
                        return;

                    var oldSkins = skins;
                    // A null value is replaced by an empty collection, so Skins.Count can be read
                    // elsewhere without a null check.
                    skins = value ?? new ObservableCollection<AchievementViewModel>();

                    // The shelf row sits at position 1 and is reported removed and/or inserted
                    // there; going from empty to empty sends no notification.
                    if (oldSkins.Count > 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Remove, 1, 1);
                    }

                    if (skins.Count > 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Add, 1, 1);
                    }
                }
            }

            public ObservableCollection<AchievementViewModel> Badges
            {
                get => badges;
                set
                {
                    var delta = Skins.Count > 0 ? 3 : 2; // Баджи добавляются после хедера и состояний

                    // The whole old range is reported removed before the new range is reported
                    // added, both starting at delta (3 with a shelf). The handler moves with the
                    // collection, so only the current one is observed.
                    if (badges != null)
                    {
                        badges.CollectionChanged -= OnCollectionChanged;
                        NotifyChanged(NotifyCollectionChangedAction.Remove, delta, badges.Count);
                    }

                    badges = value;

                    if (badges != null)
                    {
                        badges.CollectionChanged += OnCollectionChanged;
                        NotifyChanged(NotifyCollectionChangedAction.Add, delta, badges.Count);
                    }
                }
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // GetItem yields the Skins collection for the shelf, null for the header and
                // heading, or the badge for a badge row.
                var cellHolder = holder as CellHolder;
                cellHolder?.UpdateData(GetItem(holder.ItemViewType, position));
            }

            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                // The renderer builds the view; views that implement ICellView lay out their
                // children once here, before any binding.
                var view = viewFactory.CreateView(viewType);

                var cellView = view as ICellView;
                if (cellView != null)
                {
                    cellView.PopulateLayout();
                }

                return new CellHolder(view);
            }

            public override int GetItemViewType(int position)
            {
                // sCount is the position of the badges heading: 2 with a skins shelf, 1 without.
                var sCount = skins.Count > 0 ? 2 : 1;

                if (position == 0) return HeaderId;
                if (position == 1 && skins.Count > 0) return SkinsShelfId;
                if (position - sCount == 0) return BadgesHeaderId;

                return BadgeId;
            }

            public object GetItem(int viewType, int position)
            {
                if (viewType == ProfilePageAdapter.SkinsShelfId)
                    return Skins;
                if (viewType == ProfilePageAdapter.HeaderId || viewType == ProfilePageAdapter.BadgesHeaderId)
                    return null;

                // Here the offset is the first badge position (3 with skins, 2 without). For
                // example, position 5 with skins maps to Badges[2].
                var sCount = Skins.Count > 0 ? 3 : 2;

                return Badges[position - sCount];
            }

            void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Collection indices are shifted by the same offset, so a change at Badges[0] is
                // reported at adapter position 3 with skins or 2 without.
                var sCount = Skins.Count > 0 ? 3 : 2;
                NotifyChanged(e, sCount);
            }
        }
    }
}
