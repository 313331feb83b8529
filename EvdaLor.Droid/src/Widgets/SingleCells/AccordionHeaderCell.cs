/*
 * Builds an accordion section header with a coloured bar and, while the group is expanded, one
 * bundle panel per bundle below it. The bar shows a group's left and right titles and an arrow.
 * UpdateData binds a SeriesGroupList.Group, subscribes to its CollapsedChanged event and builds
 * the bundle panels; OnCollapsedChanged repeats the arrow and panel update each time the group
 * toggles. PopulateLayout adds the header bar to the vertical layout, and bundle panels appended
 * later stack beneath it. Each BundleView holds either a purchased summary or an unpurchased offer
 * with price, buy button and optional discount badge, chosen from the bundle's IsPurchased flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Android.Graphics;
using Android.Text;
using EvdaLor.Droid.Controls;
using EvdaLor.Const;

namespace EvdaLor.Droid.Widgets.SingleCells
{
    sealed class AccordionHeaderCell : LinearLayout, ICellView
    {
        /// <summary>
        /// Passed to every BundleView, where it selects the padding and the buy button size.
        /// </summary>
        private readonly bool isLibrary;

        /// <summary>
        /// Shared by all instances and scaled once in the static constructor.
        /// </summary>
        static readonly Bitmap Arrow;
        /// <summary>
        /// Arrow width in pixels, 3% of SubPage.Width; it is also used to reserve room for the
        /// arrow in the right title's margin.
        /// </summary>
        static readonly int IconWidth;

        readonly FrameLayout headerLayout;

        readonly TextView yearsView;

        readonly TextView numbersView;

        readonly ImageView arrowView;

        readonly FadeButton button;

        /// <summary>
        /// Bundle panels currently attached below the header, in the same order as the bound
        /// header's Bundles.
        /// </summary>
        readonly List<BundleView> bundleViews = new List<BundleView>();

        /// <summary>
        /// The currently bound group, kept so its CollapsedChanged handler can be detached when
        /// another group is bound or on Dispose.
        /// </summary>
        EvdaLor.ViewModels.Widgets.CollectionAdapters.SeriesGroupList.Group group = null;

        static AccordionHeaderCell()
        {
            IconWidth = (SubPage.Width * 0.03).ToPixels();

            // Height keeps the source aspect ratio: a 40x60 source scaled to 20 px wide becomes
            // 20*60/40 = 30 px high. The decoded source is disposed after scaling, and only the
            // scaled copy is kept.
            using (var source = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.resume_white))
                Arrow = Bitmap.CreateScaledBitmap(source, IconWidth, (int)(IconWidth * source.Height / (double)source.Width), true);
        }

        public AccordionHeaderCell(Context context,bool isLibrary) : base(context)
        {
            this.isLibrary = isLibrary;
            Orientation = Orientation.Vertical;

            yearsView = new TextView(context)
            {
                Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                Typeface = Themes.Bold
            };
            yearsView.SetTextColor(Themes.WhiteFontColor);
            yearsView.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);


            numbersView = new TextView(context)
            {
                Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                Typeface = Themes.Regular
            };
            numbersView.SetTextColor(Themes.WhiteFontColor);
            numbersView.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);


            arrowView = new ImageView(context);
            arrowView.SetImageBitmap(Arrow);
            arrowView.SetScaleType(ImageView.ScaleType.FitCenter);

            button = new FadeButton(context);

            headerLayout = new FrameLayout(context);
            headerLayout.SetBackgroundColor(Themes.AccordionHeaderColor);

            SetMinimumWidth(SubPage.Width.ToPixels());
        }

        public void PopulateLayout()
        {
            // Header width is the subpage width less one Spacing on each side; the height comes
            // from FullCover.AccordionHeaderHeight.
            int w = SubPage.Width.ToPixels() - 2 * Themes.Spacing;
            int h = FullCover.AccordionHeaderHeight.ToPixels();

            headerLayout.AddView(yearsView, new FrameLayout.LayoutParams(LayoutParams.WrapContent, h) { Gravity = GravityFlags.Left | GravityFlags.CenterVertical,  LeftMargin = Themes.Spacing/2});

            // A right margin of Spacing plus IconWidth keeps the right title clear of the arrow,
            // which sits Spacing/2 from the right edge.
            headerLayout.AddView(numbersView, new FrameLayout.LayoutParams(LayoutParams.WrapContent, h) { Gravity = GravityFlags.Right | GravityFlags.CenterVertical ,  RightMargin =  Themes.Spacing + IconWidth});

            headerLayout.AddView(arrowView, new FrameLayout.LayoutParams(IconWidth, IconWidth) { Gravity = GravityFlags.Right | GravityFlags.CenterVertical ,  RightMargin =  Themes.Spacing / 2 });

           // Added last, so it lies above the labels and arrow in the FrameLayout and receives
           // taps on the whole header; UpdateData sets its command.
           headerLayout.AddView(this.button, new FrameLayout.LayoutParams(w, h));
            // Centred horizontally; bundle panels added later by UpdateBundles follow it in the
            // vertical layout.
            AddView(this.headerLayout, new LinearLayout.LayoutParams(w, h) { Gravity = GravityFlags.CenterHorizontal });
        }

        public void UpdateData(object data)
        {
            // Detach from the previously bound group first, otherwise that group's collapse events
            // would keep updating this cell.
            if (group!=null)
                group.CollapsedChanged -= this.OnCollapsedChanged;

            // The cast throws InvalidCastException for any other data type.
            group = (EvdaLor.ViewModels.Widgets.CollectionAdapters.SeriesGroupList.Group)data;

            group.CollapsedChanged += OnCollapsedChanged;

            button.Command = group.CollapseCommand;

            // Rotation is 0 when collapsed and 90 when expanded; OnCollapsedChanged applies the
            // same rule.
            arrowView.Rotation = group.IsCollapsed ? 0 : 90;

            // The Model of this view model supplies both titles, and its Bundles list drives the
            // panels.
            var header = (SeriesGroupViewModel)group.HeaderData;

            yearsView.Text = header.Model.LeftTitle;
            numbersView.Text = header.Model.RightTitle;


            UpdateBundles(group.IsCollapsed, header);
        }

        private void UpdateBundles(bool isCollapsed, SeriesGroupViewModel header)
        {
            // Collapsed: remove every panel, last first, so the list and the child views stay in
            // step.
            if (isCollapsed)
            {
                while (bundleViews.Count > 0)
                {
                    RemoveView(bundleViews[bundleViews.Count - 1]);
                    bundleViews.RemoveAt(bundleViews.Count - 1);
                }
            }
            else
            {
                // Expanded: trim surplus panels from the end, then append missing ones, reusing
                // the rest. For example, 5 panels and 3 bundles removes 2; 1 panel and 3 bundles
                // adds 2.
                while (bundleViews.Count > header.Bundles.Count)
                {
                    RemoveView(bundleViews[bundleViews.Count - 1]);
                    bundleViews.RemoveAt(bundleViews.Count - 1);
                }
                while (header.Bundles.Count > bundleViews.Count)
                {
                    // New panels take the library flag, and AddView appends them after the header
                    // bar.
                    var view = new BundleView(base.Context,this.isLibrary);
                    bundleViews.Add(view);
                    AddView(view);

                }

                // Every panel, reused or new, is rebound to the bundle at the same index.
                for (var i = 0; i < header.Bundles.Count; i++)
                {
                    bundleViews[i].SetData(header.Bundles[i]);
                }
            }
        }
        private void OnCollapsedChanged(object sender, bool isCollapsed)
        {
            // Rotation follows the event argument, while the panels are rebuilt from
            // group.IsCollapsed.
            arrowView.Rotation = isCollapsed ? 0 : 90;

            // Any exception from rebuilding the panels is caught and ignored, and the arrow keeps
            // the rotation already set.
            try
            {
                UpdateBundles(group.IsCollapsed, ((EvdaLor.ViewModels.Main.SeriesGroupViewModel)(object)group.HeaderData));
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Detaches from the bound group on every Dispose call, whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (group != null)
            {
                group.CollapsedChanged -= this.OnCollapsedChanged;
                group = null;
            }
        }

        /// <summary>
        /// Container for one bundle that swaps between a purchased child view and an unpurchased
        /// one.
        /// </summary>
        sealed class BundleView : FrameLayout
        {
            readonly bool isLibrary;
            BundleViewBase currentView;

            public BundleView(Context context,bool isLibrary) : base(context)
            {
                this.isLibrary = isLibrary;
                // Library panels are inset on the sides and bottom; other panels get only top
                // spacing.
                if (isLibrary)
                    SetPadding(Themes.Spacing, 0, Themes.Spacing, Themes.Spacing);
                else
                    SetPadding(0, Themes.Spacing, 0, 0);
            }

            public void SetData(BundleViewModel viewModel)
            {
                // An existing purchased view is reused only when the bundle is still purchased. In
                // every other case the child is removed and rebuilt, including an unpurchased view
                // bound again to an unpurchased bundle.
                if (currentView == null || !(currentView is PurachesedView && viewModel.IsPurchased))
                {
                    if (currentView != null)
                        RemoveView(currentView);
                    currentView = viewModel.IsPurchased ? (BundleViewBase)new PurachesedView(Context) : new UnPurchasedView(Context,this.isLibrary);
                    // -1 and -2 are the Android MatchParent width and WrapContent height.
                    AddView(currentView, -1, -2);
                }

                currentView.SetData(viewModel);
            }

            /// <summary>
            /// Gives both child views the same Spacing padding and review background.
            /// </summary>
            abstract class BundleViewBase : LinearLayout
            {
                public abstract void SetData(BundleViewModel viewModel);

                protected BundleViewBase(Context context) : base(context)
                {
                    SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
                    SetBackgroundColor(Themes.ReviewBackColor);
                }
            }
            
            /// <summary>
            /// Shows the bundle icon and a single-line purchased description.
            /// </summary>
            sealed class PurachesedView : BundleViewBase
            {
                readonly ImageView icon;
                readonly TextView title;

                public PurachesedView(Context context) : base(context)
                {
                    icon = new ImageView(context);
                    title = new TextView(context);

                    icon.SetImageResource(Resource.Drawable.icon_bundle_blue);
                    icon.SetScaleType(Android.Widget.ImageView.ScaleType.FitCenter);
                    title = new TextView(context)
                    {
                        Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                        Typeface = Themes.Bold,
                        Ellipsize = TextUtils.TruncateAt.End
                    };


                    title.SetTextColor(Themes.DarkFontColor);
                    title.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);
                    title.SetMaxLines(1);


                    Orientation = Orientation.Horizontal;
                    // The icon is a square 6% of SubPage.Width with weight 0, so it stays fixed
                    // while the title, with weight 1, fills the rest.
                    AddView(icon, new LayoutParams((int)(SubPage.Width * 0.06).ToPixels(), (int)(SubPage.Width * 0.06).ToPixels(), 0));
                    AddView(Themes.GetSpaceView(context, Themes.Spacing,true));
                    AddView(title, new LayoutParams(0, LayoutParams.WrapContent, 1));
                }

                public override void SetData(BundleViewModel viewModel)
                {
                    title.Text = viewModel.Model.PurchasedBundleDescription;
                }
            }
       

            /// <summary>
            /// Offer panel with the title, optional discount badge and buy button on one row and
            /// the description below them.
            /// </summary>
            sealed class UnPurchasedView : BundleViewBase
            {
                readonly bool isLibrary;
                readonly TextView titleView;
                readonly Controls.TextButton.WithProgress buyButton;
                readonly TextView descriptionView;
                readonly TextView discuntView;

                public UnPurchasedView(Context context,bool isLibrary) : base(context)
                {
                    this.isLibrary = isLibrary;

                    titleView = new TextView(context)
                    {
                        Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                        Typeface = Themes.Bold,
                        Ellipsize = TextUtils.TruncateAt.End
                    };

                    titleView.SetTextColor(Themes.DarkFontColor);
                    titleView.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);
                    titleView.SetMaxLines(1);
                    titleView.SetPadding(0, 0, Themes.Spacing, 0);


                    discuntView = new  TextView(context)
                    {
                        Gravity = GravityFlags.Center,
                        Typeface = Themes.Bold,
                    };

                    discuntView.SetTextColor(Themes.WhiteFontColor);
                    discuntView.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);
                    discuntView.SetMaxLines(1);
                    discuntView.SetPadding(Themes.Spacing/2, 0, Themes.Spacing/2, 0);
                    discuntView.SetBackgroundColor(Themes.RedNotificationColor);



                    int buyButtonWidth;
                    int buyButtonHeight;

                    // Library panels use smaller values. Otherwise buyButtonHeight is a third of
                    // the width left after four General.Spacing gaps, e.g. (1000 - 4*10)/3 = 320
                    // units before ToPixels.
                    if (isLibrary)
                    {
                        buyButtonWidth = (int)(SubPage.Width * 0.06).ToPixels();
                        buyButtonHeight = (int)(SubPage.Width * 0.242).ToPixels();
                    }
                    else
                    {
                        buyButtonWidth = (int)(SubPage.Width * 0.082).ToPixels();
                        buyButtonHeight = ((SubPage.Width - General.Spacing * 4d) / 3d).ToPixels();
                    }
                    // CreateButtonWithProgress receives buyButtonWidth; the placement in the
                    // header row below uses both values with weight 0.
                    buyButton = Controls.TextButton.CreateButtonWithProgress(context, buyButtonWidth);
                    
                    buyButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);

                    descriptionView = new TextView(context)
                    {
                        Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                        Typeface = Themes.Regular
                    };

                    descriptionView.SetTextColor(Themes.DarkFontColor);
                    descriptionView.SetTextSize(ComplexUnitType.Dip, (float)EvdaLor.Const.Fonts.MediumFontSize);


                    Orientation = Orientation.Vertical;

                    LinearLayout headerLayout = new LinearLayout(context);


                    var titleLayout = new LinearLayout(context) {Orientation = Orientation.Horizontal};
                    titleLayout.SetPadding(0, 0, Themes.Spacing/2, 0);
                    titleLayout.AddView(titleView);
                    titleLayout.AddView(discuntView, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent){Gravity = GravityFlags.CenterVertical,});

                    // Width 0 with weight 1 lets the title area take whatever the fixed-size buy
                    // button leaves.
                    headerLayout.AddView(titleLayout,new LayoutParams(0,LayoutParams.WrapContent,1){Gravity = GravityFlags.CenterVertical});
                    headerLayout.AddView(buyButton, new LayoutParams(buyButtonHeight, buyButtonWidth, 0));

                    AddView(headerLayout, LayoutParams.MatchParent, LayoutParams.WrapContent);
                    AddView(descriptionView, LayoutParams.MatchParent, LayoutParams.WrapContent);

                }

                public override void SetData(BundleViewModel viewModel)
                {
                    titleView.Text = viewModel.Model.Title;
                    buyButton.Text = viewModel.Price;
                    buyButton.Command = viewModel.PurchaseCommand;
                    // The view model is passed as the command parameter, so PurchaseCommand
                    // receives this bundle.
                    buyButton.CommandParameter = viewModel;
                    descriptionView.Text = viewModel.Model.Description;
                    discuntView.Text = viewModel.DiscountString;

                    // The badge shows only for discounts from 1 to 99: 0 or 100 hide it, 25 shows
                    // it. Gone also removes its space from the title row.
                    if (viewModel.Discount < 1 || viewModel.Discount > 99)
                        discuntView.Visibility = ViewStates.Gone;
                    else
                        discuntView.Visibility = ViewStates.Visible;
                }
            }
        }
    }
}
