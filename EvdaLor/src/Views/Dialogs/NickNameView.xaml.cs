/*
 * Dialog that runs the base show logic, then puts keyboard focus on the nickname entry.
 */
using EvdaLor.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
	public partial class NickNameView : DialogViewBase
	{
		public NickNameView()
		{
			InitializeComponent();
		}

		public override void OnShow()
		{
			base.OnShow();

			NicknameEntry.Focus();
		}
	}
}
