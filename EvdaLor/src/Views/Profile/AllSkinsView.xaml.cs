/*
 * Builds a XAML-defined page, whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Profile 
{
    public partial class AllSkinsView 
    {
        public AllSkinsView ()	
        {
			// Controls named in the XAML are null until this call runs.
			InitializeComponent ();
        }
    }
}
