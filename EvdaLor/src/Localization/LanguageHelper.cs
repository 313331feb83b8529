/*
 * Holds the current app language and picks localized text. SetLanguage applies a culture through
 * the platform ILocalize service and records which language resulted. Translate reads that record,
 * so it follows the user's choice only after SetLanguage has run. Pluralize picks one of four
 * semicolon-separated word forms from a count.
 */
using EvdaLor.DataModel;
using System;
using Xamarin.Forms;
using System.Resources;
using EvdaLor.Localization;
using System.Globalization;
using System.Linq;

namespace EvdaLor.Localization
{
	public static class LanguageHelper
	{
		private static Language currentLanguage;

		public static string Pluralize(this int count, string localizedFormat)
		{
			var parts = localizedFormat.Split(';').ToList();

			// Short formats are padded to four parts; any missing or empty form falls back to the
			// bare number.
			while (parts.Count < 4)
			{
				parts.Add(String.Empty);
			}

			if (count == 0)
			{
				return parts[0] == String.Empty ? count.ToString() : parts[0];
			}

			// Remainders 10 to 20 are checked before the last digit, so 12 and 112 use parts[3],
			// while 21 uses parts[1] and 23 uses parts[2]; negative counts fall to the default
			// branch.
			if (count % 100 >= 10 && count % 100 <= 20)
			{
				return parts[3] == String.Empty ? count.ToString() : parts[3];
			}

			switch (count % 10)
			{
				case 1:
					return parts[1] == String.Empty ? count.ToString() : parts[1];
				case 2:
				case 3:
				case 4:
					return parts[2] == String.Empty ? count.ToString() : parts[2];
				default:
					return parts[3] == String.Empty ? count.ToString() : parts[3];
			}
		}

		public static void SetLanguage(Language language)
		{
			var localize = DependencyService.Get<ILocalize>();
			
			CultureInfo culture;

			if (language == Language.System)
			{
				culture = localize.GetCurrentCultureInfo();
			}
			else
			{
				if (language == Language.Russian)
				{
					culture = new CultureInfo("ru");
				}
				else
				{
					culture = new CultureInfo("en");
				}
			}

			localize.SetCultureInfo(culture);

			// Derived from the culture actually applied, so Language.System becomes Russian when
			// the device culture name starts with "ru" and English otherwise.
			currentLanguage = GetLanguage(culture);
		}

		public static string Translate(string ruMessage, string enMessage)
		{
		    return currentLanguage == Language.English ? enMessage : ruMessage;
		}

		static Language GetLanguage(CultureInfo cultureInfo)
		{
			return cultureInfo.Name.StartsWith("ru") ? Language.Russian : Language.English;
		}
	}
}
