using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.Profile;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Widgets;
using AppConstants = EvdaLor.Const;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Phone.PhoneProfilePageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.PhoneProfilePageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal class PhoneProfilePageViewRenderer :
        NativeContentViewRenderer<SwipeRefreshLayout, MyProfileViewModel>,
        IViewFactory,
        SwipeRefreshLayout.IOnRefreshListener
    {
        #region Nested classes

        private class SpaceItemDecoration : RecyclerView.ItemDecoration
        {
            private readonly int spacing;

            public SpaceItemDecoration(int spacing)
            {
                this.spacing = spacing;
            }

            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                var adapter = (ProfilePageAdapter)parent.GetAdapter();

                var position = parent.GetChildLayoutPosition(view);
                var currentPage = adapter.GetItemViewType(position);

                if (currentPage == ProfilePageAdapter.BadgeId)
                {
                    outRect.Left = spacing;
                    outRect.Right = spacing;
                }

                outRect.Bottom = spacing;
            }
        }

        private class SpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            private readonly ProfilePageAdapter adapter;

            public SpanSizeLookup(ProfilePageAdapter adapter)
            {
                this.adapter = adapter;
            }

            public override int GetSpanSize(int position)
            {
                var viewType = adapter.GetItemViewType(position);

                return viewType == ProfilePageAdapter.BadgeId ? 1 : 4;
            }
        }

        private class ProfilePageAdapter : ExtRecyclerView.ExtAdapter
        {
            public const int HeaderId = 1;
            public const int SkinsShelfId = 2;
            public const int BadgesHeaderId = 3;
            public const int BadgeId = 4;

            private readonly IViewFactory viewFactory;
            private ObservableCollection<AchievementViewModel> badges;

            private ObservableCollection<AchievementViewModel> skins 
                = new ObservableCollection<AchievementViewModel>();

            public ProfilePageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler)
                : base(recycler)
            {
                this.viewFactory = viewFactory;
                HasStableIds = true;
            }

            public override long GetItemId(int position)
            {
                var pageType = GetItemViewType(position);

                if (pageType == BadgeId)
                {
                    return pageType + 100 * ((AchievementViewModel) GetItem(pageType, position)).Achievement.Id;
                }

                return pageType;
            }

            public override int ItemCount => (Badges?.Count ?? 0) + (Skins?.Count > 0 ? 1 : 0) + 2;

            public ObservableCollection<AchievementViewModel> Skins
            {
                get { return skins; }
                set
                {
                    if (skins == value) return;

                    var oldCollection = skins;
                    skins = value ?? new ObservableCollection<AchievementViewModel>();

                    if (oldCollection.Count != 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Remove, 1, 1);
                    }

                    if (skins.Count != 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Add, 1, 1);
                    }
                }
            }

            public ObservableCollection<AchievementViewModel> Badges
            {
                get { return badges; }
                set
                {
                    var startPos = Skins.Count > 0 ? 3 : 2;
                    if (badges != null)
                    {
                        badges.CollectionChanged -= OnCollectionChanged;
                        NotifyChanged(NotifyCollectionChangedAction.Remove, startPos, badges.Count);
                    }

                    badges = value;

                    if (badges != null)
                    {
                        badges.CollectionChanged += OnCollectionChanged;
                        NotifyChanged(NotifyCollectionChangedAction.Add, startPos, badges.Count);
                    }
                }
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var cellHolder = holder as CellHolder;
                cellHolder?.UpdateData(GetItem(holder.ItemViewType, position));
            }

            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                var view = viewFactory.CreateView(viewType);
                var cellView = view as ICellView;
                cellView?.PopulateLayout();

                return new CellHolder(view);
            }

            public override int GetItemViewType(int position)
            {
                var currentPage = Skins.Count > 0 ? SkinsShelfId : HeaderId;
                if (position == 0)
                    return HeaderId;
                if (position == 1 && Skins.Count > 0)
                    return SkinsShelfId;
                if (position - currentPage == 0)
                    return BadgesHeaderId;

                return BadgeId;
            }

            public object GetItem(int viewType, int position)
            {
                if (viewType == SkinsShelfId)
                    return Skins;

                if (viewType == HeaderId || viewType == BadgesHeaderId)
                    return null;
                var currentPage = Skins.Count > 0 ? SkinsShelfId : HeaderId;
                return Badges[position - currentPage - 1];
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                var startPage = Skins.Count > 0 ? SkinsShelfId : HeaderId;

                NotifyChanged(e, startPage + 1);
            }
        }

        #endregion

        private readonly object locker = new object();
        private ProfilePageAdapter adapter;

        protected override SwipeRefreshLayout CreateControl(Context context)
        {
            var recycler = new ExtRecyclerView(context);

            var layoutManager = new GridLayoutManager(context, 4);
            adapter = new ProfilePageAdapter(this, recycler);
            layoutManager.SetSpanSizeLookup(new SpanSizeLookup(adapter));
            recycler.SetLayoutManager(layoutManager);
            recycler.SetItemAnimator(null);
            recycler.HasFixedSize = true;
            recycler.HorizontalScrollBarEnabled = false;
            recycler.VerticalScrollBarEnabled = true;
            recycler.AddItemDecoration(new SpaceItemDecoration(Themes.Spacing));
            recycler.SetAdapter(adapter);
            recycler.SetItemViewCacheSize(50);

            var layout = new SwipeRefreshLayout(context);
            layout.AddView(recycler, new ViewGroup.LayoutParams(-1, -1));
            layout.SetOnRefreshListener(this);
            return layout;
        }

        protected override void OnViewModelChanged
            (MyProfileViewModel oldValue, MyProfileViewModel newValue)
        {
            UpdateData(newValue);
        }

        protected override void OnViewModelPropertyChanged
            (MyProfileViewModel viewModel, PropertyChangedEventArgs args)
        {
            UpdateData(viewModel);
        }

        public async void OnRefresh()
        {
            try
            {
                var result = await ViewModel.RefreshCommand.ExecuteAsync();
                if (result)
                {
                    Control.Refreshing = false;
                    return;
                }

                Control.FakeRefresh();
            }
            catch (Exception ex)
            {
                if (!disposed)
                    Control.Refreshing = false;
    #if DEBUG
                AndroidExtensions.LongToast(ex.ToDetailsString());
    #endif
            }
        }

        public View CreateView(int viewType)
        {
            if (viewType == ProfilePageAdapter.BadgeId)
            {
                return new AchivementCell
                    (Context, AppConstants.Profile.BadgeSize.ToPixels());
            }

            if (viewType == ProfilePageAdapter.SkinsShelfId)
            {
                return new SkinsShelfView(
                    Context, ViewModel.ShowSkinsCommand, 3
                );
            }

            if (viewType == ProfilePageAdapter.HeaderId)
            {
                var width = AppConstants.SubPage.Width.ToPixels();
                var height = AppConstants.Profile.ProfileImageHeight.ToPixels();

                return new MyHeaderCell(Context, ViewModel, width, height)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(width, height)
                };
            }

            if (viewType == ProfilePageAdapter.BadgesHeaderId)
            {
                var frame = new FrameLayout(Context);
                var label = new TextView(Context)
                {
                    Typeface = Themes.Bold,
                    Text = AppResources.ProfileBadgesCollection
                };
                label.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)AppConstants.Fonts.ExtraLargeFontSize);
                label.SetTextColor(Themes.GreyFontColor);
                frame.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
                frame.AddView(label, new FrameLayout.LayoutParams(-1, -2) { Gravity = GravityFlags.CenterVertical | GravityFlags.Left });

                return frame;
            }

            throw new ArgumentOutOfRangeException(nameof(viewType));
        }

        private void UpdateData(MyProfileViewModel viewModel)
        {
            lock (locker)
            {
                if (disposed) return;

                adapter.Badges = viewModel.Badges;
                adapter.Skins = viewModel.Skins;
            }
        }

        private bool disposed;

        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                if (!disposed)
                {
                    if (adapter != null) adapter.Badges = null;
                    try { Control.SetOnRefreshListener(null); }
                    catch (Exception) { /*avoid crash with "MotionEventCompat + JavaProxyThrowable + NullReferenceException"*/ }
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
