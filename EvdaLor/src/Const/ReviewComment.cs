/*
 * Computes the fixed geometry used by the review and comment layouts: the review dialog in
 * default, portrait and landscape variants, the reader side panel, and review/comment headers and
 * badge rows. The values are derived from SubPage dimensions, General spacing and
 * Reader.ReaderMenuBarHeight, all inside one static constructor that runs on first access. Later
 * values read the Bottom, Width or Size of earlier ones, so the order of statements matters.
 * Profile reads ReviewHeaderHeight from here, so this constructor can run as part of Profile's
 * initialisation.
 */
#region

using Xamarin.Forms;

#endregion

namespace EvdaLor.Const
{
    public static class ReviewComment
    {
        public static readonly double InSeriesNameHeight;
        public static readonly double InSeriesNameWidth;
        public static readonly double SingleNameWidth;
        public static readonly double SingleNameHeight;
        public static readonly double ReviewHeaderHeight;
        public static readonly double ReviewFooterHeight;
        public static readonly Thickness ReviewReaderLayoutPadding;
        public static readonly Thickness ReviewLayoutPadding;
        public static readonly double ReviewSendWidth;
        public static readonly double CommentSendWidth;
        public static readonly double CommentEditorWidth;
        public static readonly double BageButtonSize;
        public static readonly double ReaderBadgeButtonSize;
        public static readonly Rectangle CommentAvatarBounds;
        public static readonly Rectangle CommentBadgesBounds;
        public static readonly Rectangle PageCommentBadgesBounds;
        public static readonly double CommentTopPanelWidth;
        public static readonly double CommentSendHeight;
        public static readonly double CommentBadgeSize;
        public static readonly double PageCommentBadgeSize;
        public static readonly Rectangle InSeriesNameBounds;
        public static readonly Rectangle SingleNameBounds;
        public static readonly Rectangle TitlePortraitBounds;
        public static readonly Rectangle TitleLandscapeBounds;
        public static readonly Rectangle BagesBounds;
        public static readonly Rectangle BadgesPortraitBounds;
        public static readonly Rectangle BadgesLandscapeBounds;
        public static readonly Rectangle StarsBounds;
        public static readonly Rectangle AvatarStarsBounds;
        public static readonly Rectangle StarsPortraitBounds;
        public static readonly Rectangle StarsLandscapeBounds;
        public static readonly Rectangle AvatarBounds;
        public static readonly Rectangle AvatarPortraitBounds;
        public static readonly Rectangle AvatarLandscapeBounds;
        public static readonly Rectangle TextBounds;
        public static readonly Rectangle TextPortraitBounds;
        public static readonly Rectangle TextLandscapeBounds;
        public static readonly Rectangle SendBounds;
        public static readonly Rectangle SendPortraitBounds;
        public static readonly Rectangle SendLandscapeBounds;
        public static readonly Rectangle SkipPortraitBounds;
        public static readonly Rectangle SkipLandscapeBounds;
        public static readonly Rectangle ContentBounds;
        public static readonly Rectangle ContentPortraitBounds;
        public static readonly Rectangle ContentLandscapeBounds;
        public static readonly Rectangle ReaderPortraitBounds;
        public static readonly Rectangle ReaderLandscapeBounds;
        public static readonly Rectangle ReviewHeaderAvatarBounds;
        public static readonly Rectangle ReviewHeaderStarsBounds;
        public static readonly double ReviewNickWidh;
        public static readonly double CommentNickWidth;
        public static readonly Rectangle ElapsedBounds;
        public static readonly Rectangle ReviewNickBounds;
        public static readonly double ReviewSwitchWithPaddingHeight;
        public static readonly Rectangle WriteCommentGradientBounds;

        static ReviewComment()
        {
            // Working sizes shared below. The portrait variants subtract iconWidth from their Y
            // values, which moves each one up by 0.342 of the width.
            var contentWidth = SubPage.Width*0.875;
            var contentHeight = SubPage.Width*0.725;
            var iconWidth = SubPage.Width*0.342;

            // Y centres a box 1.12 widths tall in the height left after MenuHeight. Width 400,
            // height 700, menu 50 gives (700 - 448 - 50)/2 = 101.
            ContentBounds = new Rectangle(0.5, (SubPage.Height - SubPage.Width*1.12 - SubPage.MenuHeight)/2,
                SubPage.Width*0.925, SubPage.Width*1.12);

            // Seven buttons with six spacings between them fill contentWidth. Width 400 with
            // spacing 10: (350 - 60)/7 ≈ 41.43.
            BageButtonSize = (contentWidth - 6d*General.Spacing)/7d;
            ReaderBadgeButtonSize = (contentHeight - 3d*General.Spacing)/7d;

            InSeriesNameBounds = new Rectangle(0.5, 0.0, ContentBounds.Width, SubPage.Width*0.050);
            SingleNameBounds = new Rectangle(0.5, SubPage.Width*0.05, ContentBounds.Width, SubPage.Width*0.067);

            TitlePortraitBounds = new Rectangle(0.5, 0, SubPage.Width*0.3, SubPage.Width*0.072);
            TitleLandscapeBounds = new Rectangle(0.16, 0, SubPage.Width*0.3, SubPage.Width*0.12/0.96);


            AvatarStarsBounds = new Rectangle(0.5, SubPage.Width*0.15, SubPage.Width*0.615, SubPage.Width*0.12/0.96);
            // Turns an absolute offset of 0.155 widths into a proportional X. AbsoluteLayout
            // places a proportional X at X*(parentWidth - childWidth), so dividing by
            // ContentBounds.Width minus the avatar width gives back that offset. At width 400:
            // 62/(370 - 48) ≈ 0.1925.
            AvatarBounds = new Rectangle(SubPage.Width*0.155/(ContentBounds.Width - SubPage.Width*0.12),
                SubPage.Width*0.15, SubPage.Width*0.12, SubPage.Width*0.12/0.96);


            AvatarPortraitBounds = new Rectangle(0.1, SubPage.Width*0.42 - iconWidth, SubPage.Width*0.12,
                SubPage.Width*0.12/0.96);


            // Same size as the portrait avatar, moved to the origin.
            AvatarLandscapeBounds = new Rectangle(new Point(0, 0), AvatarPortraitBounds.Size);

            var starsWidth = SubPage.Width*0.438;

            // Same conversion as AvatarBounds. A 0.325-width offset is divided by the room left
            // beside the stars.
            StarsBounds = new Rectangle(SubPage.Width*0.325/(ContentBounds.Width - starsWidth), SubPage.Width*0.17,
                starsWidth, SubPage.Width*0.078);
            StarsPortraitBounds = new Rectangle(0.79, SubPage.Width*0.445 - iconWidth, starsWidth, SubPage.Width*0.078);

            // Keeps the portrait stars size and moves it to X 1 and a small Y offset.
            StarsLandscapeBounds = new Rectangle(new Point(1, SubPage.Width*0.025), StarsPortraitBounds.Size);

            TextBounds = new Rectangle(0.5, SubPage.Width*0.303, ContentBounds.Width, SubPage.Width*0.54);
            TextPortraitBounds = new Rectangle(0.5, SubPage.Width*0.572 - iconWidth, SubPage.Width*0.725,
                SubPage.Width*0.544);
            TextLandscapeBounds = new Rectangle(0.5, SubPage.Width*0.15, SubPage.Width*1.2, SubPage.Width*0.33);

            SendBounds = new Rectangle(0.5, SubPage.Width*1.035, SubPage.Width*0.615, SubPage.Width*0.084);
            SendPortraitBounds = new Rectangle(0.5, SubPage.Width*1.308 - iconWidth, SubPage.Width*0.615,
                SubPage.Width*0.084);
            SendLandscapeBounds = new Rectangle(1.0, SubPage.Width*0.52, SubPage.Width*0.42, SubPage.Width*0.084);

            // Skip buttons copy the Send size and sit one Spacing below it in each orientation.
            SkipPortraitBounds = new Rectangle(0.5, SendPortraitBounds.Bottom + General.Spacing,
                SendPortraitBounds.Width, SendPortraitBounds.Height);
            SkipLandscapeBounds = new Rectangle(0.5, SendLandscapeBounds.Bottom + General.Spacing,
                SendLandscapeBounds.Width, SendLandscapeBounds.Height);

            BagesBounds = new Rectangle(0.5, SubPage.Width*0.865, contentWidth, BageButtonSize);


            BadgesPortraitBounds = new Rectangle(0.5, SubPage.Width*1.15 - iconWidth, contentHeight, ReaderBadgeButtonSize);
            // The badge row's bottom edge lines up with the landscape Send button's bottom.
            BadgesLandscapeBounds = new Rectangle(new Point(0, SendLandscapeBounds.Bottom - ReaderBadgeButtonSize),
                BadgesPortraitBounds.Size);

		
            // Height runs from 0 to the bottom of the Skip button, so the whole stack fits inside.
            // Width matches the text area for that orientation.
            ContentPortraitBounds = new Rectangle(0.5, 0.5, TextPortraitBounds.Width, SkipPortraitBounds.Bottom);
            ContentLandscapeBounds = new Rectangle(0.5, 0.5, TextLandscapeBounds.Width, SkipLandscapeBounds.Bottom);

            ReaderPortraitBounds = new Rectangle(1, 0, 0.8, 1);
            // The panel width is expressed as a fraction: the landscape text width plus spacing on
            // both sides, divided by a screen dimension chosen by IsPhone. Width 400 with spacing
            // 10 gives 500; divided by 800 that is 0.625.
            ReaderLandscapeBounds = General.IsPhone
                ? new Rectangle(1, 0, (TextLandscapeBounds.Width + General.Spacing*2)/General.PortraitHeight, 1)
                : new Rectangle(1, 0, (TextLandscapeBounds.Width + General.Spacing*2)/General.LandscapeWidth, 1);

            ReviewHeaderHeight = SubPage.Width*0.15;
            ReviewFooterHeight = SubPage.Width*0.07;
            ReviewHeaderAvatarBounds = new Rectangle(0, 0, ReviewHeaderHeight, ReviewHeaderHeight);

            // The stars keep a 235:41 width-to-height ratio and are centred vertically in the
            // header. At width 400: w 100, h ≈ 17.45, header 60, Y ≈ 21.28.
            var w = SubPage.Width*0.25;
            var h = w*41/235;
            ReviewHeaderStarsBounds = new Rectangle(1, (ReviewHeaderHeight - h)/2, w, h);

            // The two-value Thickness sets left/right to Spacing and top/bottom to half the menu
            // height. The reader variant also clears the reader's menu bar.
            ReviewLayoutPadding = new Thickness(General.Spacing, SubPage.MenuHeight/2);
            ReviewReaderLayoutPadding = new Thickness(General.Spacing, SubPage.MenuHeight/2 + Reader.ReaderMenuBarHeight);

            // Space left for the nickname after the square avatar (one header height), the stars,
            // and two spacings.
            ReviewNickWidh = SubPage.WidthWithoutPadding - ReviewHeaderHeight - ReviewHeaderStarsBounds.Width -
                             2*General.Spacing;
            CommentNickWidth = SubPage.WidthWithoutPadding - ReviewHeaderHeight - General.Spacing;

            // Nickname and elapsed time share the X just past the avatar. Their heights, 0.6 and
            // 0.4 of the header, add up to the full header; Y values of 0.0 and 1.0 pin them to
            // the top and bottom when Y is proportional.
            ReviewNickBounds = new Rectangle(ReviewHeaderHeight + General.Spacing, 0.0, ReviewNickWidh,
                ReviewHeaderHeight*0.6);
            ElapsedBounds = new Rectangle(ReviewHeaderHeight + General.Spacing, 1.0, ReviewNickWidh,
                ReviewHeaderHeight*0.4);

            ReviewSendWidth = SubPage.Width*0.66;
            ReviewSwitchWithPaddingHeight = SubPage.NormalButtonHeight;


            CommentTopPanelWidth = SubPage.Width - General.Spacing;

            CommentSendWidth = SubPage.Width*0.2;
            // Editor and send button split the top panel exactly.
            CommentEditorWidth = CommentTopPanelWidth - CommentSendWidth;

            CommentSendHeight = SubPage.Width*0.079;

            // Seven badges share the panel width left after the avatar and 3.5 spacings. The page
            // variant below also leaves room for the send button.
            CommentBadgeSize = (CommentTopPanelWidth - ReviewHeaderHeight - 7*General.Spacing/2)/7;

            PageCommentBadgeSize = (CommentTopPanelWidth - CommentSendWidth - ReviewHeaderHeight - 7*General.Spacing/2)/7;

            CommentBadgesBounds = new Rectangle(1, 0.5, CommentTopPanelWidth - ReviewHeaderHeight, CommentBadgeSize);
            // Starts just past the avatar and a half spacing. Its width also leaves out the send
            // button and one spacing.
            PageCommentBadgesBounds = new Rectangle(ReviewHeaderHeight + General.Spacing/2, 0.5,
                CommentTopPanelWidth - ReviewHeaderHeight - CommentSendWidth - General.Spacing, PageCommentBadgeSize);
            CommentAvatarBounds = new Rectangle(0, 0, ReviewHeaderHeight, ReviewHeaderHeight);

            // Height and Width are taken from the matching dimensions of the bounds.
            InSeriesNameHeight = InSeriesNameBounds.Height;
            InSeriesNameWidth = InSeriesNameBounds.Width;

            SingleNameWidth = SingleNameBounds.Width;
            SingleNameHeight = SingleNameBounds.Height;

            // Sits above its parent: Y is minus its own height, so its bottom edge is at 0. It is
            // shifted left by HalfSpacing.
            WriteCommentGradientBounds = new Rectangle(-General.HalfSpacing, -SubPage.Width*0.05, SubPage.Width,
                SubPage.Width*0.05);
        }
    }
}
