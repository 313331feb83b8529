/*
 * Builds, once in its static constructor, the fixed layout geometry for the profile screens:
 * rectangles, sizes, layout flags and placeholder images, all scaled from SubPage.Width,
 * SubPage.Height, RootPage.PanelWidth and the General spacing values. Many bounds read Bottom,
 * Right or Center of bounds assigned earlier, so the order of assignments matters; a field read
 * before its assignment is still a zero-filled default. The constructor runs on first use of any
 * member and also reads static values from SubPage, RootPage, General and ReviewComment. The
 * button rectangles are relative to the column described by ButtonsBounds, not to the page.
 */
#region

using Xamarin.Forms;

#endregion

namespace EvdaLor.Const
{
    public static class Profile
    {
        public static readonly AbsoluteLayoutFlags PanelFlags;
        public static readonly AbsoluteLayoutFlags ProfilePanelFlags;
        public static readonly Rectangle PanelRectangle;
        public static readonly Rectangle ProfilePanelRectangle;
        public static readonly double ProfileSettingsPanelWidth;
        public static readonly double ProfileImageHeight;
        public static readonly double ProfileTopViewHeight;
        public static readonly double ProfileSkinHeight;
        public static readonly double ProfileSkinWidth;
        public static readonly double AllSkinWidth;
        public static readonly double AllSkinHeight;
        public static readonly Rectangle ProfileContentBounds;
        public static readonly Rectangle ProfileImageBounds;
        public static readonly Rectangle CharacterBounds;
        public static readonly Rectangle SkinRelBounds;
        public static readonly Rectangle FaceAndBageBoundsRel;
        public static readonly Rectangle BageRelBounds;
        public static readonly Rectangle FaceRelBounds;
        public static readonly Rectangle ProfileSkinsShelfBounds;
        public static readonly double EditNickHeight;
        public static readonly Rectangle NickPanelBounds;
        public static readonly AbsoluteLayoutFlags NickPanelFlags;
        public static readonly double LevelWidth;
        public static readonly double LevelHeight;
        public static readonly Rectangle LevelBounds;
        public static readonly Rectangle ProgressBounds;
        public static readonly double ButtonHeight;
        public static readonly Rectangle ButtonsBounds;
        public static readonly Rectangle FirstButtonBounds;
        public static readonly Rectangle SecondButtonBounds;
        public static readonly Rectangle InviteButtonBounds;
        public static readonly Rectangle ThirdButtonBounds;
        public static readonly Rectangle LeftBottomButtonBounds;
        public static readonly Rectangle CentralBottomButtonBounds;
        public static readonly Rectangle RightBottomButtonBounds;
        public static readonly double IconWidth;
        public static readonly double CharacterRatio;
        public static readonly Rectangle ProfileBlackBoxBounds;
        public static readonly Rectangle BackOwnProfileBounds;
        public static readonly ImageSource SkinPlaceholder;
        public static readonly ImageSource BackgroundPlaceholder;
        public static readonly string AvatarSmallPlaceholder;
        public static readonly string AvatarLargePlaceholder;
        public static readonly ImageSource AvatarSmallPlaceholderSource;
        public static readonly ImageSource AvatarLargePlaceholderSource;
        public static readonly double BadgeSize;
        public static readonly double SkinWidthHeight;
        public static readonly double SkinCircleWidthCoeff;
        public static readonly Rectangle SkinsCollectionTitleBounds;
        public static readonly Rectangle BadgesCollectionTitleBounds;
        public static readonly Rectangle SkinsLeftArrowBounds;
        public static readonly Rectangle SkinsRightArrowBounds;
        public static readonly Thickness BadgesPadding;
        public static readonly int SkinsNoArrowCount;
        public static readonly int SkinsNoArrowTabletCount;
        public static readonly Rectangle PickAvatarSelectBounds;
        public static readonly Rectangle PickAvatarSaveBounds;
        public static readonly AbsoluteLayoutFlags PickAvatarSelectFlags;
        public static readonly AbsoluteLayoutFlags PickAvatarSaveFlags;
        public static readonly Rectangle PickAvatarControlBounds;
        public static readonly AbsoluteLayoutFlags PickAvatarControlFlags;

        /// <summary>
        /// Every field is set here rather than in an initializer, so the whole chain of dependent
        /// values is computed in one visible order.
        /// </summary>
        static Profile()
        {
            PanelFlags = AbsoluteLayoutFlags.WidthProportional | AbsoluteLayoutFlags.PositionProportional;
            ProfilePanelFlags = AbsoluteLayoutFlags.WidthProportional | AbsoluteLayoutFlags.XProportional;
            // With PanelFlags, X and Y of 0.5 centre the panel, width 0.6 is 60% of the parent,
            // and AutoSize lets the height follow the content.
            PanelRectangle = new Rectangle(0.5, 0.5, 0.6, AbsoluteLayout.AutoSize);
            NickPanelFlags = AbsoluteLayoutFlags.XProportional;

            SkinPlaceholder = "char_body_1.png";
            BackgroundPlaceholder = "bg_profile_1.jpg";

            AvatarSmallPlaceholder = General.DefaultAvatarSmall;
            AvatarLargePlaceholder = General.DefaultAvatarLarge;
            AvatarSmallPlaceholderSource = General.DefaultAvatarSmall;
            AvatarLargePlaceholderSource = General.DefaultAvatarLarge;

            // Working widths shared by the button column below. With SubPage.Width 400: levelWidth
            // 142.8, charactetWidth 114, skinWidth 26, skinOffset 28.8, arrowWidth 30.8.
            var levelWidth = SubPage.Width*0.357;
            var charactetWidth = SubPage.Width*0.285;
            var skinWidth = SubPage.Width*0.065;
            var skinOffset = levelWidth - charactetWidth;
            var arrowWidth = SubPage.Width * 0.077;

            ButtonHeight = skinWidth;
            ProfileImageHeight = RootPage.PanelWidth*0.782;

            ProfileContentBounds = new Rectangle(0.5, 0, SubPage.Width, ProfileImageHeight);

            ProfileImageBounds = new Rectangle(0, 0, 1.0, ProfileImageHeight);

			SkinWidthHeight = 1.0909090909090908;
			// Three and a half skin tiles fit across the width left after DoubleSpacing. Height
			// keeps a 265:250 ratio, e.g. width 100 gives height 106.
			ProfileSkinWidth = (SubPage.Width - General.DoubleSpacing) / 3.5;
			ProfileSkinHeight = ProfileSkinWidth * 265 / 250;

            SkinCircleWidthCoeff = 0.84;



            // Either branch truncates (SubPage.Width - 4*Spacing)/3 to a whole number; width 400
            // with spacing 10 gives 120, and the height below becomes 120*265/250 = 127.2.
            AllSkinWidth = General.IsPhone 
					? (int)((SubPage.Width - 4 * General.Spacing) / 3) 
					: (int)((SubPage.Width - 4 * General.Spacing) / 3);
            AllSkinHeight = AllSkinWidth * 265 / 250;

            // Stacked vertically: title under the content image, skins shelf under the title,
            // badges title under the shelf. Each Y comes from the previous Bottom.
            SkinsCollectionTitleBounds = new Rectangle(General.DoubleSpacing, ProfileContentBounds.Bottom + General.Spacing,
                SubPage.Width - General.QuadroSpacing, SubPage.Width*0.06);
			// The shelf is one skin tile high plus a spacing above and below.
			ProfileSkinsShelfBounds = new Rectangle (0, SkinsCollectionTitleBounds.Bottom, SubPage.Width, ProfileSkinHeight + 2 * General.Spacing);
            BadgesCollectionTitleBounds = new Rectangle(General.DoubleSpacing, ProfileSkinsShelfBounds.Bottom,
                SubPage.Width - General.QuadroSpacing, SubPage.Width*0.06);
            // Both arrows are squares of DoubleSpacing whose top edge sits at the shelf's vertical
            // midpoint. The right arrow is flush with the right edge.
            SkinsLeftArrowBounds = new Rectangle(0, ProfileSkinsShelfBounds.Center.Y, General.DoubleSpacing,
                General.DoubleSpacing);
            SkinsRightArrowBounds = new Rectangle(SubPage.Width - General.DoubleSpacing, ProfileSkinsShelfBounds.Center.Y,
                General.DoubleSpacing, General.DoubleSpacing);

			// Total height of everything stacked above and including the badges title.
			ProfileTopViewHeight = BadgesCollectionTitleBounds.Bottom;

            var panelWidth = SubPage.Width*0.13;
            // X of 0.5 with NickPanelFlags (X proportional) centres the panel horizontally. Y
            // centres a panel of height panelWidth*0.447 inside the top bar's height. Width is
            // AutoSize.
            NickPanelBounds = new Rectangle(0.5, (SubPage.TopBarBounds.Height - panelWidth*0.447)/2, AbsoluteLayout.AutoSize,
                panelWidth*0.447);

            EditNickHeight = NickPanelBounds.Height*0.714;


            var levelHeight = panelWidth * 0.425;
            var levelProgress = SubPage.Width * 0.63;
            var progressHeight = levelHeight * 0.75;
            LevelWidth = levelProgress*0.095;
            LevelHeight = levelHeight;
            // The level badge and progress bar together span levelProgress and are centred by this
            // X. Because NickPanelBounds.Bottom already includes its Height, Y reduces to
            // NickPanelBounds.Y + panelWidth - levelHeight. With width 400 that is Y + 52 - 22.1.
            LevelBounds = new Rectangle((SubPage.Width - levelProgress)/2,
                NickPanelBounds.Bottom + panelWidth - NickPanelBounds.Height - levelHeight,
                LevelWidth, LevelHeight);

            // The progress bar starts where the level badge ends and is 75% of its height.
            // Offsetting by (levelHeight - progressHeight)/2, which is levelHeight/8, centres it
            // vertically on the badge.
            ProgressBounds = new Rectangle(LevelBounds.Right, LevelBounds.Top + (levelHeight - progressHeight)/2, levelProgress - LevelWidth,
                    progressHeight);

            CharacterRatio = 0.7924528301886792;
            var characterWidth = SubPage.Width*0.42;
            // X centres the character and the button column of width levelWidth that follows it.
            // Height is the width divided by CharacterRatio.
            CharacterBounds = new Rectangle((SubPage.Width - characterWidth - levelWidth)/2,
                LevelBounds.Bottom + SubPage.Width*0.034,
                characterWidth, characterWidth/CharacterRatio);

            SkinRelBounds = new Rectangle(0,1, 1, 0.72);
            FaceAndBageBoundsRel = new Rectangle(0.5, 0.0, 0.53, 0.44);

			FaceRelBounds = new Rectangle (0.0, 1, 1.0, 0.96);
			BageRelBounds = new Rectangle (1, 0, 0.354, 0.34);

            // The button column starts at the character's right edge, top and height match the
            // character, and its width is levelWidth.
            ButtonsBounds = new Rectangle(CharacterBounds.Right, CharacterBounds.Top, levelWidth,
                CharacterBounds.Height);
            // Row 1 starts at X 0. Rows 2 and 3 start at skinOffset, so their right edge lands at
            // skinOffset + charactetWidth = levelWidth. Rows are skinWidth high and separated by
            // one skinWidth gap.
            FirstButtonBounds = new Rectangle(0, SubPage.Width*0.032, charactetWidth, skinWidth);
            SecondButtonBounds = new Rectangle(skinOffset, FirstButtonBounds.Bottom + skinWidth, charactetWidth, skinWidth);
            ThirdButtonBounds = new Rectangle(skinOffset, SecondButtonBounds.Bottom + skinWidth, charactetWidth, skinWidth);
            // Splits what is left after three arrow squares into two equal gaps, so the row fills
            // levelWidth exactly. At width 400: (142.8 - 92.4)/2 = 25.2, and 3*30.8 + 2*25.2 =
            // 142.8.
            var offset = (levelWidth - 3*arrowWidth)/2;
            LeftBottomButtonBounds = new Rectangle(0, ThirdButtonBounds.Bottom + skinWidth, arrowWidth, arrowWidth);
            CentralBottomButtonBounds = new Rectangle(LeftBottomButtonBounds.Right + offset, LeftBottomButtonBounds.Top,
                arrowWidth, arrowWidth);
            RightBottomButtonBounds = new Rectangle(CentralBottomButtonBounds.Right + offset, LeftBottomButtonBounds.Top,
                arrowWidth, arrowWidth);

            // A box one SubPage.Width high placed at Y = -Width, so its bottom edge lands exactly
            // at 0 and it extends upward.
            ProfileBlackBoxBounds = new Rectangle(0, -SubPage.Width, 1, SubPage.Width);


            ProfilePanelRectangle = new Rectangle(0.5, SubPage.MenuHeight + General.QuadroSpacing, 0.6,
                AbsoluteLayout.AutoSize);
            ProfileSettingsPanelWidth = SubPage.Width*0.7;

            // Translates ThirdButtonBounds out of the column's coordinates into the parent's by
            // adding the column origin (CharacterBounds.Right, CharacterBounds.Top). The invite
            // button therefore covers the third button's spot.
            InviteButtonBounds = new Rectangle(CharacterBounds.Right + ThirdButtonBounds.Left,
                CharacterBounds.Top + ThirdButtonBounds.Top,
                ThirdButtonBounds.Width, ThirdButtonBounds.Height);
            BackOwnProfileBounds = new Rectangle(0, 0, SubPage.MenuHeight, SubPage.MenuHeight);

            // Depends on ReviewComment, whose static constructor runs on this first access.
            IconWidth = ReviewComment.ReviewHeaderHeight/3;

			// Truncated to an integer. Width 400 with DoubleSpacing 20 gives (400 - 80)/4 = 80.
			BadgeSize = (int)((SubPage.Width - 4 * General.DoubleSpacing) / 4);

            BadgesPadding = new Thickness(General.Spacing);

            SkinsNoArrowCount = 3;
            SkinsNoArrowTabletCount = 5;

            var pickAvatarSaveHeight = skinWidth;

            PickAvatarControlFlags = AbsoluteLayoutFlags.None;
            PickAvatarSelectFlags = AbsoluteLayoutFlags.None;
            PickAvatarSaveFlags = AbsoluteLayoutFlags.None;
            // Control, spacing, save button, spacing: this stack ends exactly at SubPage.Height.
            // The save button's bottom is Height - Spacing.
            PickAvatarControlBounds = new Rectangle(0, SubPage.MenuHeight, SubPage.Width,
                SubPage.Height - SubPage.MenuHeight - pickAvatarSaveHeight - General.Spacing*2);
            PickAvatarSaveBounds = new Rectangle(General.Spacing, PickAvatarControlBounds.Bottom + General.Spacing,
                SubPage.Width - 2*General.Spacing, pickAvatarSaveHeight);
        }
    }
}
