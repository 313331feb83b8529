/*
 * Chooses a row view for a list of grouped rows by how many widgets each row holds (one, two or
 * three), and falls back to a small transparent spacer for anything else.
 */
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Const;

namespace EvdaLor.Views.Main
{
    class AllSinglesPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate OneSingleTemplate { get; set; } = new DataTemplate(typeof(OneSingleRow));
        public DataTemplate TwoSinglesTemplate { get; set; } = new DataTemplate(typeof(TwoSingleRow));
        public DataTemplate ThreeSinglesTemplate { get; set; } = new DataTemplate(typeof(ThreeSingleRow));
        /// <summary>
        /// Spacer square of General.Spacing on each side, used for non-row items and for rows with
        /// zero or more than three entries.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() =>
        {
            var view = new BoxView
            {
                HeightRequest = Const.General.Spacing,
                WidthRequest = Const.General.Spacing,
                Color = Color.Transparent
            };
            return view;
        });

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item or any other type leaves itemsRow null and drops straight to the spacer;
            // for example, a row with Count 2 returns TwoSinglesTemplate, while Count 4 returns
            // the spacer.
            var itemsRow = item as CollectionGroupper<IWidget>.ItemsRow;
            if (itemsRow != null)
            {
                if (itemsRow.Count == 1)
                    return this.OneSingleTemplate;
                else if (itemsRow.Count == 2)
                    return this.TwoSinglesTemplate;
                else if (itemsRow.Count == 3)
                    return this.ThreeSinglesTemplate;
            }

            return this.FakeRowTemplate;
        }
    }
}
