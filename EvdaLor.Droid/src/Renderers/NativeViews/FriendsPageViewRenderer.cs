/*
 * Shows the friends page as a pull-to-refresh vertical list bound to a FriendsViewModel's
 * AllItemsCollection. A RecyclerView sits inside a SwipeRefreshLayout. The nested adapter picks a
 * view type from each item's runtime type, and CreateView, as the adapter's view factory, turns
 * that type into a header, info text, friend, last friend, social-login, loading or invite cell.
 * Two decorations add gaps around cells and draw thin dividers under friend and info cells. View
 * model updates, pull-to-refresh and Dispose all read a disposed flag, and the updates and Dispose
 * take the same lock.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.FriendActions;
using EvdaLor.Droid.Widgets.Profile;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.FriendsPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.FriendsPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal class FriendsPageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, FriendsViewModel>,
        IViewFactory,
        SwipeRefreshLayout.IOnRefreshListener
    {
        private MyAdapter adapter;
        /// <summary>
        /// Raised by Dispose under locker; view model updates and the refresh error path check it
        /// before touching the adapter or the control.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Builds the recycler with a vertical linear layout and the spacing and divider
        /// decorations, then wraps it full-size in a SwipeRefreshLayout whose refresh listener is
        /// this renderer. The returned layout, not the recycler, is the Control that OnRefresh and
        /// Dispose use.
        /// </summary>
        protected override SwipeRefreshLayout CreateControl(Context context)
        {
            var recycler = new ExtRecyclerView(context);

            adapter = new MyAdapter(this, recycler);

            var spaceItemsDecoration = new SpaceItemsDecoration(Themes.Spacing);
            // The divider is one eighth of the spacing thick and inset two spacings from each
            // side; spacing 16 gives a 2 px line with 32 px insets.
            var deviderItemsDecoration = new DeviderItemsDecoration(Themes.Spacing / 8, Themes.GreyFontColor, Themes.Spacing * 2);

            recycler.SetLayoutManager(new LinearLayoutManager(context, OrientationHelper.Vertical, false));
            recycler.SetItemAnimator(null);
            recycler.HasFixedSize = true;
            recycler.HorizontalScrollBarEnabled = false;
            recycler.VerticalScrollBarEnabled = true;
            recycler.SetAdapter(adapter);
            recycler.AddItemDecoration(spaceItemsDecoration);
            // The divider draws in OnDrawOver, so its lines land on top of cell content.
            recycler.AddItemDecoration(deviderItemsDecoration);

            var refreshLayout = new SwipeRefreshLayout(context);
            refreshLayout.AddView(recycler, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            refreshLayout.SetOnRefreshListener(this);

            return refreshLayout;
        }

        protected override void OnViewModelChanged(FriendsViewModel oldValue, FriendsViewModel newValue)
        {
            lock (locker)
            {
                if (disposed) return;
                adapter.Items = newValue.AllItemsCollection;
            }
        }

        /// <summary>
        /// Only an AllItemsCollection change swaps the list; other properties leave the adapter as
        /// it is.
        /// </summary>
        protected override void OnViewModelPropertyChanged(FriendsViewModel viewModel, PropertyChangedEventArgs args)
        {
            lock (locker)
            {
                if (disposed) return;

                if (args.PropertyName == nameof(FriendsViewModel.AllItemsCollection))
                {
                    adapter.Items = viewModel.AllItemsCollection;
                }
            }
        }

        /// <summary>
        /// Runs the view model's refresh command when the user pulls down. A true result stops the
        /// spinner at once, false calls FakeRefresh with 1000 on the layout, and an exception stops
        /// the spinner unless the renderer is already disposed. Being async void, it returns to the
        /// listener caller while the command runs.
        /// </summary>
        public async void OnRefresh()
        {
            try
            {
                var result = await ViewModel.RefreshCommand.ExecuteAsync(null);
                if (result)
                {
                    Control.Refreshing = false;
                }
                else
                {
                    Control.FakeRefresh(1000);
                }
            }
            catch (Exception)
            {
                if (!disposed)
                    Control.Refreshing = false;
            }
        }

        readonly object locker = new object();

        /// <summary>
        /// The listener is detached only on the first call, so a second Dispose does not touch
        /// Control again. Errors from that call are swallowed so disposal still reaches the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                if (!disposed)
                {
                    try
                    {
                        Control.SetOnRefreshListener(null);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
                disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps each MyAdapter view type to a new cell; friend cells also get the view model. An
        /// unknown type throws NotImplementedException, so a new type needs a branch here and in
        /// MyAdapter.GetItemViewType.
        /// </summary>
        public View CreateView(int viewType)
        {
            if (viewType == MyAdapter.HeaderId)
            {
                return new BigStringCell(Context);
            }
            if (viewType == MyAdapter.InfoTextId)
            {
                return new SmallStringCell(Context);
            }
            if (viewType == MyAdapter.FriendId)
            {
                return new FriendCell(Context, ViewModel);
            }
            if (viewType == MyAdapter.LastFriendId)
            {
                return new LastFriendCell(Context, ViewModel);
            }
            if (viewType == MyAdapter.AttacherId)
            {
                return new AttachSocialLoginView(Context, false);
            }
            if (viewType == MyAdapter.ShowMoreId)
            {
                return new ShowMoreWidget(Context, AppResources.Loading, AppResources.Loading, AppResources.Loading, AppResources.LoadingNoNetwork);
            }
            if (viewType == MyAdapter.InviteFromVkId)
            {
                return new CommandCell(Context);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Header text cell: PopulateLayout sets the bold, large, grey style once, and UpdateData
        /// expects a BigFontString.
        /// </summary>
        class BigStringCell : TextView, ICellView
        {
            public BigStringCell(Context context) : base(context)
            {
            }

            public void PopulateLayout()
            {
                Typeface = Themes.Bold;
                SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize);
                SetTextColor(Themes.GreyFontColor);
                Gravity = GravityFlags.Left;
            }

            public void UpdateData(object data)
            {
                Text = ((BigFontString) data).Value;
            }
        }

        /// <summary>
        /// Info text cell styled as a centred, padded block on the review background; UpdateData
        /// expects a SmallFontString.
        /// </summary>
        class SmallStringCell : TextView, ICellView
        {
            public SmallStringCell(Context context) : base(context)
            {
            }

            public void PopulateLayout()
            {
                Typeface = Themes.Regular;
                SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                SetTextColor(Themes.DarkFontColor);
                Gravity = GravityFlags.Center;
                SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
                SetBackgroundColor(Themes.ReviewBackColor);
            }

            public void UpdateData(object data)
            {
                Text = ((SmallFontString) data).Value;
            }
        }

        /// <summary>
        /// Wraps a styled TextButton. The bound data is the ICommand the button runs, which is why
        /// MyAdapter maps ICommand items to this cell.
        /// </summary>
        class CommandCell : FrameLayout, ICellView
        {
            private readonly TextButton button;

            public CommandCell(Context context) : base(context)
            {
                button = new TextButton(context);
            }

            public void PopulateLayout()
            {
                SetBackgroundColor(Themes.ReviewBackColor);
                SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

                button.Typeface = Themes.Bold;
                button.Gravity = GravityFlags.Center;
                button.Text = AppResources.NewsFriendsAddMore;
                button.SetTextColor(Themes.WhiteFontColor);
                button.SetTextSize(ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
                button.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                // The button is the sub-page width in pixels minus four spacings wide; a 360 px
                // page with spacing 16 gives 296 px.
                AddView(button, Const.SubPage.Width.ToPixels() - 4*Themes.Spacing, Themes.NormalButtonHeight);

                LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            }

            public void UpdateData(object data)
            {
                button.Command = (ICommand) data;
            }
        }

        class DeviderItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int spacing;
            private readonly int deviderHeight;
            private readonly Paint paint;

            public DeviderItemsDecoration (int deviderHeight, Color color, int spacing = 0)
            {
                this.spacing = spacing;
                this.deviderHeight = deviderHeight;
                paint = new Paint {Color = color};
            }

            public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
            {
                base.OnDrawOver(canvas, parent, state);
                var left = parent.PaddingLeft + spacing;
                var right = parent.Width - parent.PaddingRight - spacing;

                var childCount = parent.ChildCount;
                // Stops one short of the attached child count, so the last child currently
                // attached gets no line; this goes by attach order, not adapter position.
                for (var i = 0; i < childCount - 1; i++)
                {
                    var child = parent.GetChildAt(i);
                    // Children that are neither FriendCell nor SmallStringCell get no line.
                    if (!(child is FriendCell) && !(child is SmallStringCell))
                    {
                        continue;
                    }
                    var layoutParams = (RecyclerView.LayoutParams)child.LayoutParameters;
                    // Centres the line on the child's bottom edge plus its margin: bottom 200,
                    // margin 0 and height 2 give a line from 199 to 201.
                    var top = child.Bottom + layoutParams.BottomMargin - deviderHeight / 2;
                    var bottom = top + deviderHeight;
                    canvas.DrawRect(left, top, right, bottom, paint);
                }
            }
        }

        class SpaceItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int spacing;

            public SpaceItemsDecoration(int spacing)
            {
                this.spacing = spacing;
            }

            /// <summary>
            /// Every cell gets side gaps equal to the spacing. Loading cells get double spacing
            /// above and below, headers one spacing above and below, and the last adapter item one
            /// spacing below. Other cells touch vertically, so the dividers sit on their shared
            /// edge.
            /// </summary>
            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                outRect.Left = spacing;
                outRect.Right = spacing;

                if (view is ShowMoreWidget)
                {
                    outRect.Top = spacing * 2;
                    outRect.Bottom = spacing * 2;
                }
                else
                {
                    if (view is BigStringCell)
                    {
                        outRect.Top = spacing;
                        outRect.Bottom = spacing;
                    }

                    if (parent.GetChildAdapterPosition(view) == state.ItemCount - 1)
                    {
                        outRect.Bottom = spacing;
                    }
                }
            }
        }

        class MyAdapter : DefaultRecyclerAdapter
        {
            public const int HeaderId = 1;
            public const int FriendId = 2;
            public const int LastFriendId = 3;
            public const int AttacherId = 4;
            public const int ShowMoreId = 5;
            public const int InviteFromVkId = 6;
            public const int InfoTextId = 7;

            public MyAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(viewFactory, recycler)
            {
            }

            /// <summary>
            /// Checks run in this order, so an item that passes several tests gets the first
            /// matching type, with ICommand taking precedence over all the others. An unmatched
            /// item type throws, as CreateView does.
            /// </summary>
            protected override int GetItemViewType(object data)
            {
                if (data is ICommand)
                {
                    return InviteFromVkId;
                }
                if (data is BigFontString)
                {
                    return HeaderId;
                }
                if (data is SmallFontString)
                {
                    return InfoTextId;
                }
                if (data is ProfileAttacher)
                {
                    return AttacherId;
                }
                if (data is ILoader)
                {
                    return ShowMoreId;
                }
                if (data is Friend)
                {
                    // A Friend that is the very object stored last in Items gets the last-friend
                    // type; == on object compares references.
                    return data == Items[Items.Count - 1] ? LastFriendId : FriendId;
                }
                throw new NotImplementedException();
            }
        }
    }
}
