/*
 * Contract for reader promotion data: related singles, the current series, the next single, and a
 * Mix call. Changes are announced through INotifyPropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace EvdaLor.ViewModels.Reader
{
	public interface IReaderPromotionViewModel : INotifyPropertyChanged
	{
		ObservableCollection<PromotedSingleViewModel> RelatedSingles { get; }
		PromotedSeriesViewModel CurrentSeries { get; }
		PromotedSingleViewModel NextSingle { get; }

		void Mix();
	}
}
