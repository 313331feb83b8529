/*
 * Read-only editor state: focus, validity, stroke thickness, and normal, error and active colours.
 */
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	public interface ITextEditor
	{
		bool IsFocused { get; }
		bool IsValid { get; }

		float StrokeThikness { get; }

		Color NormalColor { get; }
		Color ErrorColor { get; }
		Color ActiveColor { get; }
	}
}
