/*
 * Defines a DialogViewBase view whose layout is loaded from its XAML markup.
 */
namespace EvdaLor.Views.Dialogs
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	public partial class DeviceDetachedView : DialogViewBase
	{
		public DeviceDetachedView()
		{
			// Builds the XAML-declared elements; named fields stay null until this runs.
			InitializeComponent();
		}
	}
}
