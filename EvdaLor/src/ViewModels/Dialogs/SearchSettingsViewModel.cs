/*
 * Holds three independent on/off options for the search dialog. Each setter raises a change
 * notification through SetProperty, and the class does nothing else.
 */
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Dialogs
{
	internal	class SearchSettingsViewModel : DialogViewModelBase
	{
		private bool series;
		private bool singles;
		private bool users;

		public bool Series {
			get { return series; }
			set { SetProperty (ref series, value); }
		}

		public bool Singles {
			get { return singles; }
			set { SetProperty (ref singles, value); }
		}

		public bool Users {
			get { return users; }
			set { SetProperty (ref users, value); }
		}

	}
}
