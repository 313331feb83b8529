/*
 * Caches theme values that native Android views use: spacing and button height in pixels, colors
 * converted from shared constants or from the running Forms application's resource dictionary, and
 * three typefaces loaded from bundled font files. Everything is computed once in the static
 * constructor. The class therefore must not be touched before the Forms application and its
 * resources exist, or the first access throws. Two helpers build blank Space views that act as
 * fixed gaps.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms.Platform.Android;
using ConstThemes = EvdaLor.Const.Themes;

namespace EvdaLor.Droid
{
    public class Themes
    {
        /// <summary>
        /// Already in pixels, so it can go straight into SetPadding and layout params.
        /// </summary>
        public static readonly int Spacing;
        public static readonly Android.Graphics.Color DarkBackgroundColor;
        public static readonly Android.Graphics.Color LightBackgroundColor;
        public static readonly Android.Graphics.Color ReviewBackColor;
        public static readonly Android.Graphics.Color ReaderPromotionBackColor;

        public static readonly Android.Graphics.Color DarkFontColor;
        public static readonly Android.Graphics.Color WhiteFontColor;
        public static readonly Android.Graphics.Color GreyFontColor;
        public static readonly Android.Graphics.Color BlueFontColor;
        public static readonly Android.Graphics.Color OrangeFontColor;
        public static readonly Android.Graphics.Color YellowFontColor;

        public static readonly Android.Graphics.Color AccordionHeaderColor;

        public static readonly Android.Graphics.Color OrangeColor;

        public static readonly Android.Graphics.Color GreyNormalColor;
        public static readonly Android.Graphics.Color GreyPressedColor;
        public static readonly Android.Graphics.Color GreenPressedColor;
        public static readonly Android.Graphics.Color GreenNormalColor;
        public static readonly Android.Graphics.Color BluePressedColor;
        public static readonly Android.Graphics.Color BlueNormalColor;
        public static readonly Android.Graphics.Color WhitePressedColor;
        public static readonly Android.Graphics.Color WhiteNormalColor;
        public static readonly Android.Graphics.Color RedPressedColor;
        public static readonly Android.Graphics.Color RedNormalColor;
        public static readonly Android.Graphics.Color RedNotificationColor;

        public static readonly Android.Graphics.Color GradientDarkColor;
        public static readonly Android.Graphics.Color GradientLightColor;

        public static readonly Android.Graphics.Color FadeBlackColor;
        public static readonly Android.Graphics.Color FadeBlueColor;
        public static readonly Android.Graphics.Color FadeWhiteColor;

        public static readonly Android.Graphics.Typeface Bold;
        public static readonly Android.Graphics.Typeface Regular;
        public static readonly Android.Graphics.Typeface Light;

        public static readonly int NormalButtonHeight;

        static Themes()
        {
            Spacing = General.Spacing.ToPixels();
            DarkBackgroundColor = ConstThemes.PageBackMediumColor.ToAndroid();
            LightBackgroundColor = ConstThemes.PageBackLightColor.ToAndroid();
            ReviewBackColor = ConstThemes.ReviewBackColor.ToAndroid();
            ReaderPromotionBackColor = ConstThemes.ReaderPromotionBackColor.ToAndroid();

            DarkFontColor = ConstThemes.DarkFontColor.ToAndroid();
            WhiteFontColor = ConstThemes.WhiteFontColor.ToAndroid();
            GreyFontColor = ConstThemes.GreyFontColor.ToAndroid();
            BlueFontColor = ConstThemes.BlueFontColor.ToAndroid();
            OrangeFontColor = ConstThemes.OrangeFontColor.ToAndroid();
            YellowFontColor = ConstThemes.YellowFontColor.ToAndroid();
            AccordionHeaderColor = ConstThemes.AccordionHeaderColor.ToAndroid();
            // Each resource lookup casts to a Forms Color. A missing key or a value of another
            // type throws during type initialization, and that makes every member of the class
            // unusable.
            OrangeColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["Orange"]).ToAndroid();

            // Both grey values come from the same accordion header constant, so a grey button
            // looks the same whether or not it is pressed.
            GreyNormalColor = ConstThemes.AccordionHeaderColor.ToAndroid();
            GreyPressedColor = ConstThemes.AccordionHeaderColor.ToAndroid();
            GreenPressedColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["GreenPressed"]).ToAndroid();
            GreenNormalColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["Green"]).ToAndroid();
            BluePressedColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["BluePressed"]).ToAndroid();
            BlueNormalColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["Blue"]).ToAndroid();
            WhitePressedColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["WhiteButtonActive"]).ToAndroid();
            WhiteNormalColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["WhiteButtonNormal"]).ToAndroid();
            RedPressedColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["RedPressed"]).ToAndroid();
            RedNormalColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["Red"]).ToAndroid();
            RedNotificationColor = ConstThemes.RedNotificationColor.ToAndroid();

            // The four-argument Android color is red, green, blue, alpha: black at alpha 196/255
            // (about 77% opaque) and 31/255 (about 12%).
            GradientDarkColor = new Android.Graphics.Color(0, 0, 0, 196);
            GradientLightColor = new Android.Graphics.Color(0, 0, 0, 31);

            // Black at alpha 92/255, about 36% opaque.
            FadeBlackColor = new Android.Graphics.Color(0, 0, 0, 92);
            // MultiplyAlpha scales the existing alpha. An opaque resource color becomes about 33%
            // opaque, not a fixed alpha.
            FadeBlueColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["BluePressed"]).MultiplyAlpha(0.33).ToAndroid();
            FadeWhiteColor = Xamarin.Forms.Color.White.MultiplyAlpha(0.33).ToAndroid();

            // The fonts are read through Forms.Context's asset manager from these relative asset
            // paths, so the files must ship under the Fonts folder.
            Bold = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Fonts/OpenSans-CondBold.ttf");
            Regular = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Fonts/OpenSans-Regular.ttf");
            Light = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Fonts/OpenSans-CondLight.ttf");

            NormalButtonHeight = SubPage.NormalButtonHeight.ToPixels();
        }

        /// <summary>
        /// The double overload converts the given units to pixels. The cross dimension is fixed at
        /// 1 pixel; for example, horizontal with 10 gives width 10.ToPixels() and height 1.
        /// </summary>
        public static View GetSpaceView(Context context, double spacing, bool isHorizontal = true)
        {
            return new Space(context) { LayoutParameters = new ViewGroup.LayoutParams(isHorizontal ? spacing.ToPixels() : 1, isHorizontal ? 1 : spacing.ToPixels()) };
        }

        /// <summary>
        /// The int overload takes a value already in pixels, such as Themes.Spacing, and applies it
        /// unchanged.
        /// </summary>
        public static View GetSpaceView(Context context, int spacing, bool isHorizontal = true)
        {
            return new Space(context) { LayoutParameters = new ViewGroup.LayoutParams(isHorizontal ? spacing : 1, isHorizontal ? 1 : spacing) };
        }
    }
}
