/*
 * Code-behind for the WriteReviewWiget XAML layout; callers use UnfocusEditor to take focus off
 * its FullTextEditor element.
 */
using Xamarin.Forms;
using Autofac;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Widgets
{
	public partial class WriteReviewWiget : OrientedAbsoluteLayout
	{
		public WriteReviewWiget ()
		{
			InitializeComponent ();
		}

	    public void UnfocusEditor()
	    {
	        this.FullTextEditor.Unfocus();
	    }
	}
}
