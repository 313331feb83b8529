/*
 * Platform hook to read the current CultureInfo or replace it.
 */
namespace EvdaLor.Localization
{
	public interface ILocalize
	{
		System.Globalization.CultureInfo GetCurrentCultureInfo();
		void SetCultureInfo(System.Globalization.CultureInfo cultureInfo);
	}
}
