/*
 * Makes the whole carousel tappable by attaching one tap recognizer, whose command NavigateCommand
 * reads and writes.
 */
using System.Windows.Input;
using Xamarin.Forms;
using EvdaLor.Controls;

namespace EvdaLor.Views.Widgets.General
{
	public partial class SinglePreviewView: MyCarouselView
	{
	    readonly TapGestureRecognizer gesture;

	    public ICommand NavigateCommand
	    {
	        get { return gesture.Command; }
            set { gesture.Command = value; }
	    }

		public SinglePreviewView()
		{
            InitializeComponent();
            // NavigateCommand reads this field, so it is usable only after the constructor has
            // run.
            gesture = new TapGestureRecognizer();
            GestureRecognizers.Add(gesture);
		}
	}
}
