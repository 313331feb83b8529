/*
 * SupportMessagePageContent is a NativeContentView typed to SupportMessageViewModel with an empty
 * constructor. The selector picks a template per list item: any item that is not a SupportMessage,
 * null included, gets a small transparent spacer, and real messages get the incoming or outgoing
 * template based on IsMyMessage.
 */
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;

using Xamarin.Forms;
using EvdaLor.DataModel;
using EvdaLor.Localization;

namespace EvdaLor.Views.Profile
{
	class SupportMessagePageContent : NativeContentView<SupportMessageViewModel>
    {
        public SupportMessagePageContent()
        {
        }
    }

    class SupportMessagePageContentTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both message templates default to an empty DataTemplate until a caller assigns real
        /// ones.
        /// </summary>
        public DataTemplate IncomingMessageTemplate { get; set; } = new DataTemplate();
        public DataTemplate OutgoingMessageTemplate { get; set; } = new DataTemplate();
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView
        {
            HeightRequest = Const.General.Spacing,
            WidthRequest = Const.General.Spacing,
            Color = Color.Transparent
        });

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var comment = item as SupportMessage;
            if(comment == null)
            {
                return FakeRowTemplate;
            }
            if (!comment.IsMyMessage)
            {
                return IncomingMessageTemplate;
            }
            return OutgoingMessageTemplate;
        }
    }
}
