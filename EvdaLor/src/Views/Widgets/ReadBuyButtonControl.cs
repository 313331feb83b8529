/*
 * Text button that offers one of three actions for a single: buy (showing the in-app price),
 * download or read. No PurchasedSingle means buy, a download state of NoChange means download, and
 * any other state means read. In bound mode, two bindable properties follow the SingleWidget
 * context, and their change callbacks and OnBindingContextChanged rebind Command, and Text for
 * buy, to that widget. With withoutBindings, the caller must use UpdateStateManual instead.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.Utils.Attributes;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets
{
    class ReadBuyButtonControl : TextButton
    {
        #region Static

        /// <summary>
        /// Read once from the application resources when the class is first used, so the style must
        /// already be registered by then.
        /// </summary>
        private static readonly Style PositiveStyle = (Style) Application.Current.Resources["PositiveTextButtonStyle"];

        public static readonly BindableProperty PurchasedSingleProperty = BindableProperty.Create<ReadBuyButtonControl, PurchasedSingle>(
            c => c.PurchasedSingle,
            default(PurchasedSingle),
            BindingMode.OneWay,
            propertyChanged: (sender, oldValue, newValue) =>
            {
                var control = (ReadBuyButtonControl)sender;
                // Only null acts here; a non-null single is left for the state callback or
                // OnBindingContextChanged to settle.
                if (newValue == null)
                    control.SetBuyState();
            });

        /// <summary>
        /// State of bubbles downloading for button
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create<ReadBuyButtonControl, ProgressState>(
            c => c.State,
            ProgressState.NoChange,
            BindingMode.OneWay,
            propertyChanged: (sender, oldValue, newValue) =>
            {
                var control = (ReadBuyButtonControl)sender;
                // NoChange means purchased but not yet downloaded, so the button offers download.
                // Because NoChange is also the default, this callback does not fire while the
                // value stays NoChange, so OnBindingContextChanged checks the state itself.
                if (newValue == ProgressState.NoChange)
                    control.SetLoadState();
                else
                    control.SetReadState();
            });

        #endregion

        /// <summary>
        /// When true, no bindings are made and context changes are ignored.
        /// </summary>
        private readonly bool withoutBindings;

        public ReadBuyButtonControl() : this(false)
        {
        }

        public ReadBuyButtonControl(bool withoutBindings)
        {
            this.withoutBindings = withoutBindings;

            FontSize = Fonts.MediumFontSize;
            Style = PositiveStyle;
            if (withoutBindings)
                return;

            // Starts in buy state so the button has price text and the buy command before any
            // context arrives.
            SetBuyState();

            this.SetBinding(PurchasedSingleProperty, (SingleWidget w) => w.Data.PurchasedSingle);
            this.SetBinding(StateProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.State);
        }

        [TwoWaysBinding]
        public PurchasedSingle PurchasedSingle
        {
            get { return (PurchasedSingle)GetValue(PurchasedSingleProperty); }
            set { SetValue(PurchasedSingleProperty, value); }
        }

        public ProgressState State
        {
            get { return (ProgressState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        #region Binding

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (withoutBindings)
                return;

            var singleWidget = BindingContext as SingleWidget;
            // Same order of checks as UpdateStateManual: a missing widget, data or purchase gives
            // buy.
            if (singleWidget?.Data?.PurchasedSingle == null)
            {
                SetBuyState();
                return;
            }
            if (singleWidget.Data.PurchasedSingle.DownloadProgress.State == ProgressState.NoChange)
            {
                SetLoadState();
                return;
            }
            SetReadState();
        }

        /// <summary>
        /// Assigns plain values, so it must be called again after each purchase or download change;
        /// widget and widget.Data must not be null.
        /// </summary>
        public void UpdateStateManual(SingleWidget widget)
        {
            var purchasedSingle = widget.Data.PurchasedSingle;
            if (purchasedSingle == null)
            {
                Text = widget.Data.InApp.Price;
                Command = widget.BuyCommand;
            }
            else if(purchasedSingle.DownloadProgress.State == ProgressState.NoChange)
            {
                Command = widget.DownloadCommand;
                Text = AppResources.Download;
            }
            else
            {
                Command = widget.ReadCommand;
                Text = AppResources.Read;
            }
        }

        private void SetBuyState()
        {
            this.SetBinding(TextProperty, (SingleWidget w) => w.Data.InApp.Price);
            this.SetBinding(CommandProperty, (SingleWidget w) => w.BuyCommand);
        }

        private void SetReadState()
        {
            // Only Command is bound; Text is a fixed localized string.
            this.SetBinding(CommandProperty, (SingleWidget w) => w.ReadCommand);
            Text = AppResources.Read;
        }

        private void SetLoadState()
        {
            this.SetBinding(CommandProperty, (SingleWidget w) => w.DownloadCommand);
            Text = AppResources.Download;
        }

        #endregion
    }
}
