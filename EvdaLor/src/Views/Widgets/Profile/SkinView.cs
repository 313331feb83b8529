/*
 * Shows an achievement as an image above a circle tinted by whether it is achieved, with a
 * transparent button over the whole view that runs the model's navigation command. When the
 * binding context becomes an achievement view model, the button is rewired every time, while color
 * and image are set only when they differ from the previous model's.
 */
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms;
using static EvdaLor.Const.Profile;

namespace EvdaLor.Views.Widgets.Profile
{
    internal class SkinView : AbsoluteLayout
    {
        /// <summary>
        /// Read once from the application resources when the class is first used, so both keys must
        /// exist by then.
        /// </summary>
        private static readonly Color ActiveColor = (Color)Xamarin.Forms.Application.Current.Resources["EnabledGrey"];
        private static readonly Color LockedColor = (Color)Xamarin.Forms.Application.Current.Resources["LockedGrey"];

        private readonly Controls.RoundedBoxView circle = new Controls.RoundedBoxView { IsCircle = true };
        private readonly Controls.ExtCachedImage icon = new Controls.ExtCachedImage { DownsampleToViewSize = true };
        private readonly Controls.FadeButton button = new Controls.FadeButton { NormalColor = Color.Transparent };

        private AchievementViewModel old;

        public SkinView()
        {
            WidthRequest = ProfileSkinWidth;
            HeightRequest = ProfileSkinHeight;

            var cirleWidthAndHeight = ProfileSkinWidth * SkinCircleWidthCoeff;
            // The circle is centered horizontally and sits on the bottom edge; for example, width
            // 100 with a coefficient of 0.6 gives a 60-wide circle at x 20.
            var circleRect = new Rectangle((ProfileSkinWidth - cirleWidthAndHeight) / 2, ProfileSkinHeight - cirleWidthAndHeight, cirleWidthAndHeight, cirleWidthAndHeight);
            var iconRect = new Rectangle(0, 0, ProfileSkinWidth, ProfileSkinWidth / SkinWidthHeight);

            circle.WidthRequest = cirleWidthAndHeight;
            circle.HeightRequest = cirleWidthAndHeight;

            Children.Add(circle, circleRect);
            Children.Add(icon, iconRect);
            // Proportional flags make the button cover the whole view.
            Children.Add(button, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is AchievementViewModel model)
            {
                button.Command = model.NavigateCommand;
                button.CommandParameter = model.Achievement;

                // With no previous model, old?. yields null, which differs from any bool, so the
                // first binding always sets the color.
                if (old?.Achievement.IsAchived != model.Achievement.IsAchived)
                {
                    circle.Color = model.Achievement.IsAchived ? ActiveColor : LockedColor;
                }

                if (old?.Achievement.LargeImage != model.Achievement.LargeImage)
                {
                    icon.Source = model.Achievement.LargeImage;
                }

                // Kept only for comparison on the next change; other context types leave it and
                // the button untouched.
                old = model;
            }
        }
    }
}
