/*
 * Builds a modal, black, full-screen preview for a news item: a content area filling the page and
 * a close button over it bound to the view model's BackCommand. On iOS the content is a
 * SinglePreviewView whose items come from the bound Images; on Android it is a
 * NewsPreviewPageContent.
 */
using System.Linq;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using EvdaLor.Controls;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Mvvm;
using ImageButton = EvdaLor.Controls.ImageButton;

namespace EvdaLor.Views.Main
{
    class NewsPreviewPage : ModalPageView
    {
        public NewsPreviewPage()
        {
            // Minus one clears any explicit size request, and the zero padding lets the content
            // reach the page edges.
            WidthRequest = -1;
            HeightRequest = -1;
            BackgroundColor = Color.Black;
            Padding = default(Thickness);

            var button = new ImageButton
            {
#pragma warning disable 618
                ImageFlags = default(AbsoluteLayoutFlags),
#pragma warning restore 618
                ImageRectangle = Const.Reader.CloseButtonImageBounds,
                ImageSource = "ico_close.png",
                
            };
            button.SetBinding(TouchView.CommandProperty, (NewsPreviewViewModel vm) => vm.BackCommand);

            var layout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Device.OnPlatform(() =>
            {
                var view = new SinglePreviewView();
                view.SetBinding(MyCarouselView.ItemsSourceProperty, (NewsPreviewViewModel vm) => vm.Images);

                layout.Children.Add(view, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            },
            () =>
            {
                layout.Children.Add(new NewsPreviewPageContent(), new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            });

            // Added last so it draws above the content; its x of 1 and y of 0 mean the top-right
            // corner only if CloseButtonFlags makes the position proportional.
            layout.Children.Add(button, new Rectangle(new Point(1d,0d),
                Const.Reader.CloseButtonBounds.Size), Const.Reader.CloseButtonFlags);

            Content = layout;
        }
    }
}
