/*
 * XAML markup extension that translates its Text key through the assembly's AppResources resource
 * set, in a culture read once from the platform ILocalize service.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Localization
{
	[ContentProperty ("Text")]
	public class TranslateExtension : IMarkupExtension
	{
		static readonly CultureInfo ci;
		const string ResourceId = "EvdaLor.Localization.AppResources";

		static TranslateExtension ()
		{
			ci = DependencyService.Get<ILocalize> ().GetCurrentCultureInfo ();
		}

		public string Text { get; set; }

		public object ProvideValue (IServiceProvider serviceProvider)
		{
			if (Text == null) {
				return "";
			}

			var translation = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly).GetString (Text,ci);;

			// GetString yields null for a missing key, so the raw key is shown instead, e.g.
			// "Hello" displays as "Hello".
			if (translation == null) {
				translation = Text;
			}
			return translation;
		}
	}
}
