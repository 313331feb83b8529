/*
 * A full-width view that binds its State, two-way by default, to the State of an ILoader binding
 * context, and holds the message text for each loader state.
 */
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    public class LoaderView : View
    {
        public string LoadingMessage { get; set; } = AppResources.Loading;
        public string NoMoreMessage { get; set; } = AppResources.LoadingNoMoreNews;
        /// <summary>
        /// Defaults to the same resource as NoMoreMessage.
        /// </summary>
        public string NoOneMessage { get; set; } = AppResources.LoadingNoMoreNews;
        public string ErrorMessage { get; set; } = AppResources.LoadingNoNetwork;

        public LoaderView()
        {
            this.SetBinding<ILoader>(StateProperty, loader=>loader.State);
            HorizontalOptions = LayoutOptions.Fill;
            //controls we have are on Y [halflline, line1,line2 ...lineX, halfline]
            HeightRequest = SubPage.LoaderHeight + 2*Const.General.Spacing;
        }

        /// <summary>
        /// Starts at NoOneItem; because the default mode is TwoWay, the constructor's binding also
        /// writes State changes back to the loader.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create("State", typeof(LoaderState), typeof(LoaderView), LoaderState.NoOneItem, BindingMode.TwoWay);

        public LoaderState State
        {
            get { return (LoaderState) GetValue(StateProperty);}
            set { SetValue(StateProperty, value);}
        }
    }
}
