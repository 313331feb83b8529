using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Profile
{
	/// <summary>
	/// One series in the notification settings: its title and whether new issues of it are
	/// notified (IsChecked, which the row's check box changes).
	/// </summary>
	public class NotificationItem : ObservableObject
	{
		private bool isChecked;

		public NotificationItem(int seriesId, string title, bool isChecked)
		{
			SeriesId = seriesId;
			Title = title;
			this.isChecked = isChecked;
		}

		public int SeriesId { get; }

		public string Title { get; }

		public bool IsChecked
		{
			get { return isChecked; }
			set { SetProperty(ref isChecked, value); }
		}
	}
}
