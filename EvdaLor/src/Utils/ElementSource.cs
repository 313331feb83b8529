/*
 * XAML markup extensions that look up an element by x:Name in the root object of the XAML being
 * loaded. ElementSource returns the element itself. BindingSource returns that element's
 * BindingContext as it is when the markup is evaluated; it is not a live binding.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Utils
{
    /// <summary>
    /// ContentProperty lets the element name be given as the extension's content instead of as a
    /// named property.
    /// </summary>
    [ContentProperty(nameof(ElementName))]
    public class ElementSource : IMarkupExtension
    {
        public string ElementName { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // There is no root to search outside a XAML load that offers IRootObjectProvider. In
            // that case, or when the root is not an Element, the result is null.
            var service = serviceProvider.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider;
            if (service == null)
                return null;

            var rootObject = service.RootObject as Element;
            return rootObject?.FindByName<Element>(ElementName);
        }
    }

    [ContentProperty(nameof(ElementName))]
    public class BindingSource : IMarkupExtension
    {
        public string ElementName { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var service = serviceProvider.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider;
            if (service == null)
                return null;

            var rootObject = service.RootObject as Element;
            if (rootObject == null)
                return null;
            // An unknown name yields null.
            var elm = ((BindableObject) rootObject.FindByName<Element>(ElementName))?.BindingContext;
            return elm;
        }
    }

}
