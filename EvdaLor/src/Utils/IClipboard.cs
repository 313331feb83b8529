/*
 * Contract with a single method that copies a string to the clipboard.
 */
namespace EvdaLor.Utils
{
	interface IClipboard
	{
		void Copy(string text);
	}
}
