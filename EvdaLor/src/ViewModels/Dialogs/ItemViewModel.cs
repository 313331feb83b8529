/*
 * Represents one entry in a chooser dialog. Selecting the entry forwards it to the owning
 * IItemChooser, and the select command is enabled only when the item is enabled.
 */
using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Dialogs
{
	internal class ItemViewModel : ObservableObject
	{
		private readonly IItemChooser chooser;
		private readonly bool isEnabled;

		public ItemViewModel (IItemChooser chooser, int itemId, bool isEnabled, string image)
		{
			this.chooser = chooser;
			ItemId = itemId;
			this.isEnabled = isEnabled;
			// Disabled items show a fixed locked image instead of their own.
			Image = isEnabled ? image : "ico_decor_locked.png";
		}
	    private bool isSelected;
		public bool IsSelected {
			get { return isSelected; }
			set { SetProperty (ref isSelected, value); }
		}

		public readonly int ItemId;

		public string Image { get; }

		public ICommand SelectCommand {
			// Created on first read and then cached. CanExecuteSelect ties the command to
			// isEnabled, so a locked item can't be chosen.
			get { return selectCommand ?? (selectCommand = new SyncCommand (OnExecutedSelect, CanExecuteSelect)); }
		}
		private ICommand selectCommand;

		private void OnExecutedSelect ()
		{
			chooser.ChooseItem (this);
		}

		private bool CanExecuteSelect ()
		{
			return isEnabled;
		}
	}
}
