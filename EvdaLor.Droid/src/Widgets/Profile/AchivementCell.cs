/*
 * Shows one achievement as a square tile: a colored circle background, a centered icon image, and
 * a full-size button on top that runs the view model's navigate command. The constructor builds
 * the child views, PopulateLayout attaches them, and UpdateData binds data on each call. The last
 * bound view model is kept, so a repeated bind recolors the circle or reloads the icon only when
 * those values change.
 */
namespace EvdaLor.Droid.Widgets.Profile
{
    using Android.Content;
    using Android.Views;
    using EvdaLor.Localization;
    using ViewModels.Main;
    using Renderers.NativeCollections;
    using Controls;
    using ViewModels.Profile;
    using Application = Xamarin.Forms.Application;
    using Color = Android.Graphics.Color;
    using Debug = System.Diagnostics.Debug;
    using FFImageLoading.Forms.Droid;
    using Infrastructure;
    using Xamarin.Forms;

    using Themes = EvdaLor.Const.Themes;
    using ImageButton = EvdaLor.Droid.Controls.ImageButton;
    using LinearLayout = Android.Widget.LinearLayout;
    using TextView = Android.Widget.TextView;
    using FrameLayout = Android.Widget.FrameLayout;

    internal class AchivementCell : FrameLayout, ICellView
    {
        /// <summary>
        /// Both colors are read once from the Xamarin.Forms application resources when the class is
        /// first used, so the application and these keys must exist by then; a missing key throws.
        /// </summary>
        private static readonly Xamarin.Forms.Color ActiveColor = (Xamarin.Forms.Color)Application.Current.Resources["EnabledGrey"];
        private static readonly Xamarin.Forms.Color LockedColor = (Xamarin.Forms.Color)Application.Current.Resources["LockedGrey"];

        private readonly int width;
        private readonly int iconWidth;

        private readonly ShapeView backgroundView;
        private readonly Shape circle;
        private readonly MyImageViewAsync iconView;
        private readonly CircleFadeButton button;

        /// <summary>
        /// Last view model passed to UpdateData; null until the first call, which makes both change
        /// checks in UpdateData true on the first bind.
        /// </summary>
        private AchievementViewModel old;

        public AchivementCell(Context context, int width) : base(context)
        {
            this.width = width;
            // The icon is three quarters of the cell, e.g. a 200 px cell gives a 150 px icon.
            this.iconWidth = (int)(width * 0.75);
            circle = new Shape() { ShapeType = ShapeType.Circle, Color = LockedColor };
            backgroundView = new ShapeView(circle, context);
            iconView = new MyImageViewAsync(context);
            button = new CircleFadeButton(context);
        }

        public void PopulateLayout()
        {
            SetMinimumWidth(width);
            SetMinimumHeight(width);

            // Children are added bottom to top: circle behind, icon centered over it, and the
            // button last so it draws on top and receives taps. Views added without layout params
            // fill the FrameLayout.
            AddView(backgroundView);
            AddView(iconView, new FrameLayout.LayoutParams(iconWidth, iconWidth, GravityFlags.Center));
            AddView(button);
        }

        public void UpdateData(object data)
        {
            var achievement = (AchievementViewModel)data;
            // Command and parameter are reassigned on every bind, unlike the circle and icon,
            // which are guarded below.
            button.Command = achievement.NavigateCommand;
            button.CommandParameter = achievement.Achievement;

            // With old null the left side is null, which never equals a bool, so the first bind
            // always sets the color.
            if (old?.Achievement.IsAchived != achievement.Achievement.IsAchived)            
            {
                circle.Color = achievement.Achievement.IsAchived ? ActiveColor : LockedColor;
                backgroundView.Invalidate();
            }

            if (old?.Achievement.LargeImage != achievement.Achievement.LargeImage)
            {
                // The image is downsampled to the icon width before it is loaded asynchronously
                // into the icon view.
                achievement.Achievement.LargeImage.LoadImage(true, 250)
                           .DownSample(iconWidth)
                           .BeginLoadInto(iconView);
            }

            old = achievement;

        }
    }
}
