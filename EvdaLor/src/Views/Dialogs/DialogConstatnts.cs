/*
 * Computes shared sizes and rectangles for several dialog layouts: standard, achievement,
 * connection image, badge chooser, nickname change, alerts, reader settings and avatar picker.
 * Field initializers run in textual order first, so Width, Height, ButtonHeight and ButtonWidth
 * are set before the static constructor body runs. Inside the body, many rectangles are stacked on
 * the Bottom, Right or Center of rectangles computed earlier, so the order of assignments matters.
 * Most values scale with Width, which is itself 88% of SubPage.Width, though some alert and
 * settings values use SubPage.Width directly.
 */
using Xamarin.Forms;
using EvdaLor.Const;

namespace EvdaLor.Views.Dialogs
{
    static class DialogConstatnts
    {
        public static readonly Rectangle StandartDialogBounds;
        public static readonly Rectangle CrossBounds;
        public static readonly Rectangle HeaderBounds;
        public static readonly Rectangle BottomAreBounds;
        public static readonly Rectangle SubTitleBounds;
        public static readonly Rectangle MessageBounds;
        public static readonly Rectangle FullMessageBounds;
        public static readonly Rectangle CloseBounds;
        /// <summary>
        /// With XProportional, the X of 0.5 in CloseBounds is read as a proportion of the width,
        /// which centers the button horizontally.
        /// </summary>
        public static readonly AbsoluteLayoutFlags CloseFlags = AbsoluteLayoutFlags.XProportional;

        public static readonly double ChooseBadgeItemSize;
        public static readonly Rectangle ChooseContentBounds;
        public static readonly Rectangle ChooseHeaderBounds;

        /// <summary>
        /// For example, with SubPage.Width 400, Width is 352 and Height is 356, so the standard
        /// dialog is almost square.
        /// </summary>
        public static readonly double Width = SubPage.Width * 0.88;
        public static readonly double Height = SubPage.Width * 0.89;

        public static readonly double AlertOkCancelHeight;
        public static readonly double ChangeNickHeight;

        public static readonly Rectangle AlertHeaderBounds;
        public static readonly Rectangle AlertOkCancelMessageBounds;
        public static readonly Rectangle AlertCancelBounds;
        public static readonly Rectangle AlertOkBounds;

        public static readonly Rectangle ChangeNickErrorBounds;
        public static readonly Rectangle ChahneNickEntryBounds;
        public static readonly Rectangle ChangeNickButtonBounds;

        public static readonly double TopAreaHeight;

        /// <summary>
        /// This initializer reads Width, so it must stay below Width's declaration. Moved above it,
        /// it would read 0. With Width 352, ButtonHeight is 24.64.
        /// </summary>
        public static readonly double ButtonHeight = Width * 0.07;
        public static readonly double ButtonWidth = Width * 0.392;
        public static readonly double AlertButtonWidth;

        public static readonly Rectangle AchiveNoProgressImageBounds;
        public static readonly Rectangle AchiveNoProgressLockedImageBounds;

        public static readonly Rectangle AchiveInProgressImageBounds;
        public static readonly Rectangle AchiveInProgressLockedImageBounds;


        public static readonly Rectangle AchiveProgressBounds;
        public static readonly Rectangle AchiveUnlockBounds;

        public static readonly Rectangle AchiveNewBottomBounds;
        public static readonly Rectangle AchiveNewStarsBounds;
        public static readonly Rectangle AchiveNewImageBounds;
        public static readonly Rectangle AchiveNewTitleBounds;
        public static readonly Rectangle AchiveNewSubTitleBounds;
        public static readonly Rectangle AchiveNewMessageBounds;

        public static readonly Rectangle WifiImageBounds;


        public static readonly Rectangle AlertMessageBounds;
        public static readonly Rectangle AlertButtonBounds;
        public static readonly double AlertHeight;

        public static readonly Rectangle ReaderSettingsPageModeBounds;
        public static readonly double ReaderSettingsHeight;

        public static readonly Rectangle PickAvatarContentBounds;
        public static readonly double PickAvatarHeight;
        static DialogConstatnts()
        {

            // headerShift is a 3% margin used on every side, and sideSize is the width left
            // between the left and right margins. With Width 352, these are 10.56 and 330.88.
            double headerShift = Width * 0.03;
            double sideSize = Width - 2 * headerShift;
            // The position of 0.5, 0.5 only centers the dialog when it is laid out with
            // proportional position flags. The width and height are absolute.
            StandartDialogBounds = new Rectangle(0.5, 0.5, Width, Height);

            // The close cross is a square 6% of the width, inset by headerShift from the top and
            // right edges. The header is tall enough for the cross plus one margin above and one
            // below.
            CrossBounds = new Rectangle(Width - headerShift - Width * 0.06, headerShift, Width * 0.06, Width * 0.06);
            HeaderBounds = new Rectangle(0, 0, Width, CrossBounds.Height + 2 * headerShift);

            double achiveStarSize = Width * 0.055;
            double achiveLockedIageSize = Width * 0.126;
            TopAreaHeight = Width * 0.535;
            // TopAreaHeight divides the dialog into an upper image area and this lower text area,
            // which runs to the dialog's bottom edge.
            BottomAreBounds = new Rectangle(0, TopAreaHeight, Width, Height - TopAreaHeight);
            SubTitleBounds = new Rectangle(headerShift, TopAreaHeight + headerShift, sideSize, Width * 0.11);
            MessageBounds = new Rectangle(headerShift, SubTitleBounds.Bottom, sideSize, Width * 0.215);

            // 0.325 equals 0.11 plus 0.215, so this single block covers exactly the space of
            // SubTitleBounds and MessageBounds together.
            FullMessageBounds = new Rectangle(headerShift, TopAreaHeight + headerShift, sideSize, Width * 0.325);
            // The Y places the button one margin above the dialog bottom. The width is AutoSize,
            // so the button sizes to its content.
            CloseBounds = new Rectangle(0.5, Height - headerShift - ButtonHeight, AbsoluteLayout.AutoSize, ButtonHeight);

            AchiveNoProgressImageBounds = new Rectangle(Width * 0.15, HeaderBounds.Bottom, Width * 0.7, TopAreaHeight - HeaderBounds.Bottom - headerShift);
            // The lock icon is a square of 12.6% of the width, centered on the image by
            // subtracting half its size from the image center.
            AchiveNoProgressLockedImageBounds = new Rectangle(AchiveNoProgressImageBounds.Center.X - achiveLockedIageSize / 2, AchiveNoProgressImageBounds.Center.Y - achiveLockedIageSize / 2, achiveLockedIageSize, achiveLockedIageSize);

            // This is shorter than the no-progress image by one extra margin and by Width*0.045,
            // which leaves room for AchiveProgressBounds below it, since that bar has the same
            // height.
            AchiveInProgressImageBounds = new Rectangle(Width * 0.15, HeaderBounds.Bottom, Width * 0.7, TopAreaHeight - HeaderBounds.Bottom - headerShift * 2 - Width * 0.045);
            AchiveInProgressLockedImageBounds = new Rectangle(AchiveInProgressImageBounds.Center.X - achiveLockedIageSize / 2, AchiveInProgressImageBounds.Center.Y - achiveLockedIageSize / 2, achiveLockedIageSize, achiveLockedIageSize);
            AchiveProgressBounds = new Rectangle(Width * 0.33, AchiveInProgressImageBounds.Bottom + headerShift, Width * 0.256, Width * 0.045);
            // The star sits one Spacing to the right of the progress bar and is vertically
            // centered on it.
            AchiveUnlockBounds = new Rectangle(AchiveProgressBounds.Right + General.Spacing, AchiveProgressBounds.Center.Y - achiveStarSize / 2, achiveStarSize, achiveStarSize);

            double progressHolderSize = Width * 0.73;
            AchiveNewBottomBounds = new Rectangle(0, progressHolderSize, Width, Height - progressHolderSize + 0.5);
            // The stars area runs from the dialog top down to the image bottom, so it overlaps the
            // header and the image.
            AchiveNewStarsBounds = new Rectangle(Width * 0.15, 0, Width * 0.7, AchiveNoProgressImageBounds.Bottom);
            AchiveNewImageBounds = AchiveNoProgressImageBounds;
            AchiveNewTitleBounds = new Rectangle(headerShift, AchiveNewStarsBounds.Bottom, sideSize, Width * 0.082);
            AchiveNewSubTitleBounds = new Rectangle(headerShift, AchiveNewTitleBounds.Bottom, sideSize, Width * 0.12);

            AchiveNewMessageBounds = new Rectangle(headerShift, Width * 0.75, sideSize, Width * 0.12); 

            WifiImageBounds = new Rectangle(headerShift, Width * 0.105, sideSize, Width * 0.35);

            // Four items per row with five Spacing gaps, at both edges and between items,
            // truncated to a whole number. With Width 352 and a Spacing of 8, the result is
            // (352-40)/4 = 78.
            ChooseBadgeItemSize = (int)((Width - 5 * General.Spacing) / 4);

            ChooseContentBounds = new Rectangle(0, SubPage.MenuHeight, Width, Height - SubPage.MenuHeight);
            ChooseHeaderBounds = new Rectangle(0, 0, Width, SubPage.MenuHeight);

            // shift is a margin of two Spacings. nickInputSize is the width left inside those
            // margins and is reused by the alert layouts below.
            double shift = 2 * General.Spacing;
            double nickInputSize = Width - 2 * shift;
            AlertHeaderBounds = new Rectangle(0, 0, Width, SubPage.MenuHeight);
            ChangeNickErrorBounds = new Rectangle(shift, AlertHeaderBounds.Bottom + General.Spacing / 2, nickInputSize, General.Spacing);
            ChahneNickEntryBounds = new Rectangle(shift, ChangeNickErrorBounds.Bottom + General.Spacing, nickInputSize, General.AuthButtonHeight);
            ChangeNickButtonBounds = new Rectangle((Width - ButtonWidth)/2, ChahneNickEntryBounds.Bottom + General.Spacing * 2, ButtonWidth, ButtonHeight);
            // The nickname dialog height is fitted to its content: the button bottom plus two
            // Spacings.
            ChangeNickHeight = ChangeNickButtonBounds.Bottom + General.Spacing * 2;

            AlertOkCancelMessageBounds = new Rectangle(shift, SubPage.Width * 0.092, nickInputSize, SubPage.Width * 0.227);
            // The cancel and OK buttons each take half of nickInputSize minus half a Spacing, so
            // together with the gap they fill nickInputSize exactly. With 320 and a Spacing of 8,
            // each is 156 and OK starts at shift+164.
            AlertCancelBounds = new Rectangle(shift, SubPage.Width * 0.316, nickInputSize / 2 - General.Spacing / 2, ButtonHeight);
            AlertOkBounds = new Rectangle(shift + nickInputSize / 2 + General.Spacing / 2, SubPage.Width * 0.316, nickInputSize / 2 - General.Spacing / 2, ButtonHeight);
            AlertOkCancelHeight = AlertOkBounds.Bottom + General.DoubleSpacing;

            // This uses half the usual margin, and its width nickInputSize+shift equals Width
            // minus shift, so the message stays centered.
            AlertMessageBounds = new Rectangle(shift / 2, SubPage.Width * 0.092, nickInputSize + shift, SubPage.Width * 0.442);
            AlertButtonBounds = new Rectangle((Width - SubPage.Width * 0.45) / 2, AlertMessageBounds.Bottom, SubPage.Width * 0.45, ButtonHeight);
            AlertHeight = AlertButtonBounds.Bottom + General.DoubleSpacing;

            //reader settings
            ReaderSettingsPageModeBounds = new Rectangle(SubPage.Width * 0.157, SubPage.Width * 0.135, SubPage.Width * 0.607, SubPage.Width * 0.251 + General.AuthButtonHeight + General.Spacing);
            // The page-mode block ends at SubPage.Width*(0.135+0.251) plus the same button and
            // spacing, so 0.387 leaves a margin of 0.001*SubPage.Width below it.
            ReaderSettingsHeight = SubPage.Width * 0.387 + General.AuthButtonHeight + General.Spacing;

            PickAvatarHeight = SubPage.Width * 0.59;
            // The content fills the area below the header, down to PickAvatarHeight.
            PickAvatarContentBounds = new Rectangle(0, AlertHeaderBounds.Height, Width, PickAvatarHeight - AlertHeaderBounds.Height);
            AlertButtonWidth = SubPage.Width * 0.45; 
        }
    }
}
