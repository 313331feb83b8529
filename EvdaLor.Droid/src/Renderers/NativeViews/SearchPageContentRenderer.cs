/*
 * Renders the search page as a native Android list whose rows are section headers, users, series
 * and singles. A template selector names a template for each item, and the view provider maps that
 * name to a factory that builds the matching cell. Each cell adds its children in PopulateLayout
 * and is refilled through UpdateData whenever a row is bound to another item. An item decoration
 * sets the gap below each row. User rows also subscribe to their friend's change events, so their
 * buttons follow the friend's status, and they unsubscribe when rebound or disposed.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.SearchPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SearchPageContentRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    using System.ComponentModel;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Support.V7.Widget;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using EvdaLor.DataModel;
    using EvdaLor.Droid.Renderers.NativeCollections;
    using EvdaLor.Droid.Renderers.NativeViews.Base;
    using EvdaLor.ViewModels.Main;
    using EvdaLor.Views.Main;
    using Xamarin.Forms.Platform.Android;
    using EvdaLor.Const;
    using EvdaLor.Droid.Controls;
    using EvdaLor.Droid.Infrastructure;
    using EvdaLor.Droid.Widgets;
    using EvdaLor.Droid.Widgets.SingleCells;
    using EvdaLor.Localization;
    using ImageButton = EvdaLor.Droid.Controls.ImageButton;
    using Themes = EvdaLor.Droid.Themes;

    /// <summary>
    /// Supplies the base list page with the cell factories and the row spacing for search results;
    /// all cell types are private and exist only for this list.
    /// </summary>
    internal class SearchPageContentRenderer : ListPageViewNoRefresh<SearchViewModel>
    {
        /// <summary>
        /// The string keys must match the template names produced by SearchPageTemplateSelector,
        /// because the provider resolves each item's view factory by that name; a renamed template
        /// here without the selector would leave items without a view.
        /// </summary>
        protected override ViewProvider CreateViewProvider(Context context)
        {
            ViewProvider provider = new ViewProvider(new SearchPageTemplateSelector());
            provider.RegisterView("HeaderRowTemplate", ctx => new HeaderView(ctx));
            provider.RegisterView("UserTemplate", ctx => new UserView(ctx));
            provider.RegisterView("SeriesTemplate", ctx => new SeriesView(ctx));
            provider.RegisterView("SingleTemplate", ctx => new SingleView(ctx));
            return provider;
        }

        protected override RecyclerView.ItemDecoration CreateItemDecoration()
        {
            return new ItemsDecoration(Themes.Spacing);
        }

        private sealed class ItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int rowSpacing;

            public ItemsDecoration(int rowSpacing)
            {
                this.rowSpacing = rowSpacing;
            }

            /// <summary>
            /// Only the bottom offset is set, so rows get no side or top gap. User rows get 2 raw
            /// pixels, which is not scaled by density, so consecutive users read as a tight list
            /// split by thin lines. Every other row type gets Themes.Spacing; for example, with a
            /// spacing of 16 px a series row ends with a 16 px gap.
            /// </summary>
            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                if (view is UserView)
                {
                    outRect.Bottom = 2;
                }
                else
                {
                    outRect.Bottom = this.rowSpacing;
                }
            }
        }

        /// <summary>
        /// Section title row; it carries no commands and only shows the string it is given.
        /// </summary>
        private class HeaderView : FrameLayout, ICellView
        {
            private readonly TextView textView;

            public HeaderView(Context context) : base(context)
            {
                this.textView = new TextView(context)
                {
                    Typeface = Themes.Bold
                };

                // Bottom padding is half the other sides, so the title sits closer to the rows it
                // introduces than to the content above it.
                this.textView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing / 2);
                this.textView.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
                this.textView.SetTextSize(ComplexUnitType.Sp, Fonts.ExtraLargeFontSize);
                this.textView.SetTextColor(Themes.GreyFontColor);
            }

            public void PopulateLayout()
            {
                // The row spans the parent width, but the text view gets a fixed SubPage.Width and
                // is centered, so on wider screens the title block stays aligned with the centered
                // rows while its text stays left-aligned inside.
                this.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                this.AddView(this.textView, new LayoutParams(SubPage.Width.ToPixels(), ViewGroup.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.CenterHorizontal,
                });
            }

            public void UpdateData(object data)
            {
                // Only string data shows text; any other type gives null, which leaves the header
                // blank.
                this.textView.Text = data as string;
            }
        }

        /// <summary>
        /// One person in the results: avatar, level, nick name, and a right-side slot that shows
        /// either a single status button or an accept/reject pair, depending on the friend's
        /// status.
        /// </summary>
        private class UserView : FrameLayout, ICellView
        {
            private static readonly Bitmap RejectBitmap;
            private static readonly Bitmap AcceptBitmap;
            private static readonly int IconWidth;

            private Friend lastFriend;
            private SearchViewModel viewModel;

            private readonly LinearLayout requestButtonsLayout;
            private readonly AvatarWidget avatarWidget;
            private readonly TextButton multiButton;
            private readonly ImageButton acceptButton;
            private readonly ImageButton rejectButton;
            private readonly FadeButton showProfileButton;

            private readonly TextView levelView;
            private readonly TextView nickView;

            /// <summary>
            /// Decodes the two arrow icons once for all rows, using the application context because
            /// a static constructor has no view context. Each icon is scaled to IconWidth with its
            /// aspect ratio kept: for a 40 px IconWidth and an 80×60 source, the height is 40 * 60
            /// / 80 = 30. The float width keeps the ratio in floating point until the final cast.
            /// The decoded originals are disposed after scaling, and only the scaled copies are
            /// kept.
            /// </summary>
            static UserView()
            {
                IconWidth = (SubPage.Width * 0.04).ToPixels();
                float soursWidth = IconWidth;
                using (Bitmap rejet = BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, Resource.Drawable.RejectUserArrow))
                {
                    RejectBitmap = Bitmap.CreateScaledBitmap(rejet, IconWidth, (int)(soursWidth * rejet.Height / rejet.Width), true);
                }

                using (Bitmap accept = BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, Resource.Drawable.AcceptUserArrow))
                {
                    AcceptBitmap = Bitmap.CreateScaledBitmap(accept, IconWidth, (int)(soursWidth * accept.Height / accept.Width), true);
                }
            }

            /// <summary>
            /// Creates and styles the children but adds none of them; sizes and positions are set
            /// in PopulateLayout, and texts, commands and visibility are set in UpdateView.
            /// </summary>
            public UserView(Context context) : base(context)
            {
                this.acceptButton = new ImageButton(context);
                this.rejectButton = new ImageButton(context);
                this.showProfileButton = new FadeButton(context);
                this.multiButton = new TextButton(context)
                {
                    Typeface = Themes.Bold,
                    Gravity = GravityFlags.Center
                };
                this.avatarWidget = new AvatarWidget(context);
                this.requestButtonsLayout = new LinearLayout(context)
                {
                    Orientation = Android.Widget.Orientation.Horizontal
                };

                this.acceptButton.SetImageBitmap(AcceptBitmap);
                this.rejectButton.SetImageBitmap(RejectBitmap);

                this.multiButton.SetBackgroundColor(Themes.GreenNormalColor);
                this.multiButton.SetTextColor(Themes.WhiteFontColor);
                this.multiButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);

                this.levelView = new TextView(context)
                {
                    Typeface = Themes.Bold,
                    Gravity = GravityFlags.CenterVertical
                };
                this.levelView.SetTextColor(Themes.BlueFontColor);
                this.levelView.SetTextSize(ComplexUnitType.Sp, Fonts.LargeFontSize);
                this.levelView.SetIncludeFontPadding(false);

                this.nickView = new TextView(context)
                {
                    Typeface = Themes.Bold,
                    Gravity = GravityFlags.CenterVertical,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                this.nickView.SetTextColor(Themes.DarkFontColor);
                this.nickView.SetTextSize(ComplexUnitType.Sp, Fonts.LargeFontSize);
                this.nickView.SetMaxLines(1);
                this.nickView.SetIncludeFontPadding(false);
                this.nickView.SetPadding(Themes.Spacing / 3, 0, Themes.Spacing / 3, 0);
            }

            /// <summary>
            /// Stacks the children in a FrameLayout. The avatar sits on the left and the text block
            /// is pushed right by a LeftMargin of avatarSide. The accept/reject pair and the status
            /// button share the same right slot, and UpdateView keeps at most one of them visible.
            /// The profile button is added last, so it lies on top of the avatar and text area and
            /// takes taps there, but it does not cover the right-side buttons. Adding the children
            /// a second time would fail because they already have a parent, so this runs once per
            /// instance.
            /// </summary>
            public void PopulateLayout()
            {
                this.SetBackgroundColor(Themes.ReviewBackColor);
                this.SetPadding(Themes.Spacing, Themes.Spacing / 2, Themes.Spacing, Themes.Spacing / 2);

                var avatarSide = (SubPage.Width * 0.09).ToPixels();
                var rowHeight = (SubPage.Width * 0.09).ToPixels();
                var buttonHeight = (SubPage.Width * 0.06).ToPixels();
                var multibuttonWidth = (SubPage.Width * 0.255).ToPixels();
                var textWidth = (SubPage.Width * 0.515).ToPixels() + 2 * Themes.Spacing;

                this.acceptButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
                this.rejectButton.SetVisualStyle(Themes.RedNormalColor, Themes.RedPressedColor);

                // Zero width with weight 1 on both buttons makes them split the width left after
                // the spacer equally.
                this.requestButtonsLayout.AddView(this.acceptButton, new LinearLayout.LayoutParams(0, LayoutParams.MatchParent)
                {
                    Weight = 1
                });
                this.requestButtonsLayout.AddView(Themes.GetSpaceView(this.Context, Themes.Spacing, isHorizontal: true));
                this.requestButtonsLayout.AddView(this.rejectButton, new LinearLayout.LayoutParams(0, LayoutParams.MatchParent)
                {
                    Weight = 1
                });

                var layout = new LinearLayout(this.Context)
                {
                    Orientation = Android.Widget.Orientation.Horizontal
                };
                layout.SetPadding(0, 0, 0, 0);

                // The level keeps its natural width; the nick container below takes the rest with
                // weight 1, so a long nick name is ellipsized instead of pushing the level out.
                layout.AddView(this.levelView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 0)
                {
                    Gravity = GravityFlags.CenterVertical,
                });

                LinearLayout side = new LinearLayout(this.Context)
                {
                    Orientation = Android.Widget.Orientation.Horizontal
                };
                side.AddView(this.nickView);

                layout.AddView(side, new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1)
                {
                    Gravity = GravityFlags.CenterVertical,
                });
                layout.SetPadding(Themes.Spacing / 2, 0, Themes.Spacing / 2, 0);

                this.AddView(this.avatarWidget, new LayoutParams(avatarSide, avatarSide, GravityFlags.Left | GravityFlags.CenterVertical));
                this.AddView(layout, new LayoutParams(textWidth, ViewGroup.LayoutParams.MatchParent, GravityFlags.Left)
                {
                    LeftMargin = avatarSide
                });
                this.AddView(this.requestButtonsLayout, new LayoutParams((int)multibuttonWidth, (int)buttonHeight, GravityFlags.Right | GravityFlags.CenterVertical));
                this.AddView(this.multiButton, new LayoutParams((int)multibuttonWidth, (int)buttonHeight, GravityFlags.Right | GravityFlags.CenterVertical));
                this.AddView(this.showProfileButton, new LayoutParams(avatarSide + textWidth, rowHeight, GravityFlags.Left));

                // The row height is the avatar side plus Themes.Spacing, which matches the two
                // vertical paddings of Spacing / 2 each.
                this.LayoutParameters = new ViewGroup.LayoutParams(SubPage.Width.ToPixels(), rowHeight + Themes.Spacing);
            }

            /// <summary>
            /// Unsubscribes from the previously bound friend first, so a recycled row no longer
            /// redraws for an item it no longer shows, and then subscribes to the new one. The cast
            /// throws if the data is not an ItemViewModel&lt;Friend&gt;.
            /// </summary>
            public void UpdateData(object data)
            {
                if (this.lastFriend != null)
                {
                    this.lastFriend.PropertyChanged -= this.OnPropertyChanged;
                }

                var vmData = (SearchViewModel.ItemViewModel<Friend>)data;
                this.viewModel = vmData.ViewModel;

                // These three commands do not depend on the friend's status, so they are set once
                // per bind; the status button's command is chosen in UpdateView.
                this.acceptButton.Command = this.viewModel.AcceptRequestCommand;
                this.rejectButton.Command = this.viewModel.RejectRequestCommand;
                this.showProfileButton.Command = this.viewModel.ShowProfileCommand;

                this.lastFriend = vmData.Data;
                this.lastFriend.PropertyChanged += this.OnPropertyChanged;

                this.UpdateView(this.lastFriend, this.viewModel);
            }

            /// <summary>
            /// Marks the bound friend as viewed each time the row is attached to the window. A row
            /// that is attached before its first bind has no friend yet and changes nothing.
            /// </summary>
            protected override void OnAttachedToWindow()
            {
                base.OnAttachedToWindow();

                if (this.lastFriend != null)
                {
                    this.lastFriend.IsViewved = true;
                }
            }

            /// <summary>
            /// Sets the texts and the avatar, and then picks the right-side controls. IsSelf is
            /// checked first, so the user's own entry shows no buttons whatever its status. Friend
            /// shows a blue button bound to RemoveFriendCommand. Invited shows a grey button bound
            /// to CancelRequestCommand. Requested shows the accept/reject pair. Any other status
            /// falls to the green add button bound to SendRequestCommand. With a null view model
            /// the status button gets no command.
            /// </summary>
            private void UpdateView(Friend friend, SearchViewModel vm)
            {
                this.levelView.Text = friend.Level.ToString();
                this.nickView.Text = friend.NickName;
                this.avatarWidget.SetData(friend.SmallAvatarUrl, friend.Badge, false);

                if (friend.IsSelf)
                {
                    this.requestButtonsLayout.Visibility = ViewStates.Gone;
                    this.multiButton.Visibility = ViewStates.Gone;
                }
                else if (friend.Status == FriendStatus.Friend)
                {
                    this.requestButtonsLayout.Visibility = ViewStates.Gone;
                    this.multiButton.Visibility = ViewStates.Visible;

                    this.multiButton.Text = AppResources.FriendsInFriend;
                    this.multiButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                    this.multiButton.Command = vm?.RemoveFriendCommand;
                }
                else if (friend.Status == FriendStatus.Invited)
                {
                    this.requestButtonsLayout.Visibility = ViewStates.Gone;
                    this.multiButton.Visibility = ViewStates.Visible;

                    this.multiButton.Text = AppResources.FriendsInvited;
                    this.multiButton.SetVisualStyle(Themes.GreyNormalColor, Themes.GreyPressedColor);
                    this.multiButton.Command = vm?.CancelRequestCommand;
                }
                else if (friend.Status == FriendStatus.Requested)
                {
                    this.requestButtonsLayout.Visibility = ViewStates.Visible;
                    this.multiButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    this.requestButtonsLayout.Visibility = ViewStates.Gone;
                    this.multiButton.Visibility = ViewStates.Visible;

                    this.multiButton.Text = AppResources.FriendsAdd;
                    this.multiButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
                    this.multiButton.Command = vm?.SendRequestCommand;
                }

                // Every button's parameter is reset to the current friend on each update,
                // including hidden buttons, so whichever button is shown next acts on this row's
                // friend and not on an earlier one.
                this.multiButton.CommandParameter = friend;
                this.acceptButton.CommandParameter = friend;
                this.rejectButton.CommandParameter = friend;
                this.showProfileButton.CommandParameter = friend;
            }

            /// <summary>
            /// Any property change redraws the whole row; the sender is the friend subscribed in
            /// UpdateData.
            /// </summary>
            private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
            {
                this.UpdateView((Friend)sender, this.viewModel);
            }

            /// <summary>
            /// Unsubscribing on dispose keeps the friend's event from holding a reference to this
            /// view after the row is released.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);

                if (disposing && this.lastFriend != null)
                {
                    this.lastFriend.PropertyChanged -= this.OnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Fixed-height row showing a series cover on the left and its name, star rating and
        /// description on the right, with the whole row tappable.
        /// </summary>
        private class SeriesView : FrameLayout, ICellView
        {
            private readonly SeriesCoverView seriesCoverView;
            private readonly TextView seriesNameView;
            private readonly RatingView reviewStarsView;
            private readonly TextView descriptionView;
            private readonly FadeButton navigateButton;

            private readonly int logoWidth;
            private readonly int logoHeight;
            private readonly int rigtPartWidth;

            public SeriesView(Context context) : base(context)
            {
                this.logoWidth = (SubPage.Width * 0.285).ToPixels();
                this.logoHeight = (SubPage.Width * 0.285 * SmallCover.SeriesRatio).ToPixels();
                // The right column is the sub-page width minus the cover and three spacings (left
                // padding, gap and right padding); for example, a width of 1000 px, a cover of 285
                // px and a spacing of 20 px leave 1000 - 60 - 285 = 655 px.
                this.rigtPartWidth = SubPage.Width.ToPixels() - 3 * Themes.Spacing - this.logoWidth;

                this.seriesCoverView = new SeriesCoverView(context, this.logoWidth, this.logoHeight);
                this.reviewStarsView = new RatingView(context);
                this.navigateButton = new FadeButton(context);

                this.seriesNameView = new TextView(context)
                {
                    Gravity = GravityFlags.Left,
                    Typeface = Themes.Light,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                this.seriesNameView.SetTextColor(Themes.DarkFontColor);
                this.seriesNameView.SetTextSize(ComplexUnitType.Sp, Fonts.LargeFontSize);
                this.seriesNameView.SetMaxLines(1);

                this.descriptionView = new TextView(context)
                {
                    Gravity = GravityFlags.FillHorizontal | GravityFlags.ClipVertical,
                    Typeface = Themes.Regular,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                this.descriptionView.SetTextSize(ComplexUnitType.Sp, Fonts.SmallFontSize);
                this.descriptionView.SetTextColor(Themes.DarkFontColor);
                // Phones get four description lines and other devices five, after which the text
                // is ellipsized.
                this.descriptionView.SetMaxLines(General.IsPhone ? 4 : 5);
            }

            public void PopulateLayout()
            {
                var starsHeight = (SubPage.Width * 0.038).ToPixels();
                var starsSide = (int)(SubPage.Width * 0.209).ToPixels();

                this.SetBackgroundColor(Themes.ReviewBackColor);
                this.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
                // The height is the cover height plus the top and bottom padding, so the row
                // always fits the cover exactly.
                this.LayoutParameters = new ViewGroup.LayoutParams(SubPage.Width.ToPixels(), this.logoHeight + 2 * Themes.Spacing);

                this.AddView(this.seriesCoverView, new LayoutParams(this.logoWidth, this.logoHeight, GravityFlags.Left));

                var ll = new LinearLayout(this.Context)
                {
                    Orientation = Android.Widget.Orientation.Vertical
                };

                ll.AddView(this.seriesNameView, new LinearLayout.LayoutParams(this.rigtPartWidth, ViewGroup.LayoutParams.WrapContent));
                ll.AddView(Themes.GetSpaceView(this.Context, Themes.Spacing / 3, false));
                ll.AddView(this.reviewStarsView, new LinearLayout.LayoutParams(starsSide, starsHeight));
                ll.AddView(Themes.GetSpaceView(this.Context, Themes.Spacing / 3, false));

                // Zero height with weight 1 lets the description fill whatever column height
                // remains under the name and the stars.
                ll.AddView(this.descriptionView, new LinearLayout.LayoutParams(this.rigtPartWidth, 0, 1));

                // The column has right gravity and the cover has left gravity, so the one spacing
                // left between them forms the gap counted in rigtPartWidth.
                this.AddView(ll, new LayoutParams(this.rigtPartWidth, this.logoHeight, GravityFlags.Right));

                // Added last and sized to the whole row, the button lies above every other child,
                // so a tap anywhere in the row runs ShowSeriesCommand with this series.
                this.AddView(this.navigateButton, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            }

            public void UpdateData(object data)
            {
                var vmData = (SearchViewModel.ItemViewModel<Series>)data;
                // The rating is shown on a scale of 5 stars.
                this.reviewStarsView.SetRating(vmData.Data.Rating.Rating, 5);
                this.seriesNameView.Text = vmData.Data.Name;
                this.descriptionView.Text = vmData.Data.Description;

                this.navigateButton.Command = vmData.ViewModel.ShowSeriesCommand;
                this.navigateButton.CommandParameter = vmData.Data;

                this.seriesCoverView.Image = vmData.Data.SmallCover;
                this.seriesCoverView.SetLogo(vmData.Data.Logo);
            }

            /// <summary>
            /// Cover image with a dark gradient over its lower half and a logo placed in its bottom
            /// 37%, lifted by one spacing.
            /// </summary>
            private class SeriesCoverView : ImageWidget
            {
                private readonly MyImageViewAsync seriesLogoView;
                
                public SeriesCoverView(Context context, int width, int height) : base(context, width, height, true)
                {
                    View gradientView = new View(context);
                    this.seriesLogoView = new MyImageViewAsync(context);

                    // The gradient runs from transparent at the top to the dark theme color at the
                    // bottom, so the lower part of the cover is darkened.
                    gradientView.SetBackground(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { (int)Color.Transparent, (int)Themes.GradientDarkColor }));
                    this.InsertViewAboveImage(this.seriesLogoView, new LayoutParams(width, (int)(height * 0.37))
                    {
                        Gravity = GravityFlags.Bottom,
                        BottomMargin = General.Spacing.ToPixels()
                    });
                    this.InsertViewAboveImage(gradientView, new LayoutParams(width, height / 2)
                    {
                        Gravity = GravityFlags.Bottom,
                    });
                }

                /// <summary>
                /// Hands the URL and the logo view to FFImageLoadingExtensions.BeginLoadInto.
                /// </summary>
                public void SetLogo(string url)
                {
                    FFImageLoadingExtensions.BeginLoadInto(url, this.seriesLogoView, true);
                }
            }
        }

        /// <summary>
        /// Thin wrapper that places a SimpleDatailsView, sized from 0.285 of the sub-page width,
        /// inside a padded row with the card background.
        /// </summary>
        private class SingleView : FrameLayout, ICellView
        {
            private readonly SimpleDatailsView single;

            public SingleView(Context context) : base(context)
            {
                this.single = new SimpleDatailsView(context, SubPage.Width * 0.285, true);
            }

            public void PopulateLayout()
            {
                this.SetBackgroundColor(Themes.ReviewBackColor);
                this.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
                this.single.PopulateLayout();
                this.AddView(this.single);
            }

            public void UpdateData(object data)
            {
                // Only the widget is passed on; the view model carried by the item is not used by
                // this row.
                var widget = ((SearchViewModel.ItemViewModel<EvdaLor.Services.IWidget>)data).Data;
                this.single.UpdateData(widget);
            }

            /// <summary>
            /// The inner details view is disposed before the base class, so it is released together
            /// with this row.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                this.single.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
