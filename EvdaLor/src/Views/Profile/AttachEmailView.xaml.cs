/*
 * Code-behind for a XAML sub-page whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using EvdaLor.Controls;

namespace EvdaLor.Views.Profile
{	
	public partial class AttachEmailView : SubPageView
	{	
		public AttachEmailView ()
		{	
			this.InitializeComponent ();
		}
	}
}
