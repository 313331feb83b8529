/*
 * Empty-state panel made of a vertical stack: a centered image, a bold message label and a blue
 * button that runs a given command. All sizes derive from the shared panel width. The command can
 * be passed to the constructor or set later through a write-only property that forwards it to the
 * button.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;

namespace EvdaLor.Droid.Widgets
{
    sealed class NoContentView: LinearLayout
    {
        readonly TextButton gotoShopButton;

        /// <summary>
        /// Chains to the context-only constructor first, so the button exists before the command is
        /// assigned to it.
        /// </summary>
        public NoContentView(Context context, ICommand command)
            : this(context)
        {
            GotoShopCommand = command;
        }

        public NoContentView(Context context)
            : base(context)
        {
            Orientation = Orientation.Vertical;
            // The same Spacing pads every side, which the label width below subtracts twice.
            SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

            var image = new ImageView(context);

            image.SetImageResource(Resource.Drawable.rune_5_orange_ext);

            var label = new TextView(context)
            {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Bold,
                Text = AppResources.LibraryNoContent
            };

            label.SetTextSize(ComplexUnitType.Sp, (float)EvdaLor.Const.Fonts.MediumFontSize);
            label.SetTextColor(Themes.DarkFontColor);

            gotoShopButton = new TextButton(context)
            {
                Typeface = Themes.Bold,
                Text = AppResources.LibraryGotoShop
            };

            gotoShopButton.SetTextColor(Themes.WhiteFontColor);
            gotoShopButton.SetTextSize(ComplexUnitType.Sp, (float)EvdaLor.Const.Fonts.MediumFontSize);

            gotoShopButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);

            // The image is a square 40% of the panel width, the label spans the panel width minus
            // both paddings, and the button is half the panel wide at the standard button height.
            AddView(image, new LayoutParams((EvdaLor.Const.RootPage.PanelWidth * 0.4).ToPixels(), (EvdaLor.Const.RootPage.PanelWidth * 0.4).ToPixels()) { Gravity = GravityFlags.CenterHorizontal });
            AddView(label, new LayoutParams(EvdaLor.Const.RootPage.PanelWidth.ToPixels() - 2 * Themes.Spacing, ViewGroup.LayoutParams.WrapContent) { Gravity = GravityFlags.CenterHorizontal, BottomMargin = Themes.Spacing * 2, TopMargin = Themes.Spacing * 2 });
            AddView(gotoShopButton, new LayoutParams((EvdaLor.Const.RootPage.PanelWidth * 0.5).ToPixels(), Themes.NormalButtonHeight) { Gravity = GravityFlags.CenterHorizontal });
        }

        public ICommand GotoShopCommand
        {
            // Write-only: each set replaces the button's command, and there is no way to read it
            // back.
            set { gotoShopButton.Command = value; }
        }
    }
}
