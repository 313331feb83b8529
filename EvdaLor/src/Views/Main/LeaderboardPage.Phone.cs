/*
 * Selects leaderboard cells on phones: the HeroViewModel item gets the TopView header template and
 * every other item the row template, which is an empty DataTemplate until replaced.
 */
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Widgets.Hero;

namespace EvdaLor.Views.Main
{
    class PhoneLeaderBoardPageTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is HeroViewModel)
            {
                return HeaderTemplate;
            }
            else
            {
                return RowTemplate;
            }
        }

        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate(typeof(TopView));

        public DataTemplate RowTemplate { get; set; } = new DataTemplate();
    }
}
