/*
 * Defines loader states and a loader contract that raises property-change notifications. Its
 * Initialize takes load-more and reload delegates and an optional error delegate, and it also has
 * LoadMore, Reload and OnError methods.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace EvdaLor.Utils
{
	public enum LoaderState
	{
		Loading,
		CanLoadMore,
		NetworkError,
		Completed,
		NoOneItem,
	}

	public interface ILoader : INotifyPropertyChanged
	{
		LoaderState State
		{
			get;
			set;
		}

		void Initialize(
			System.Func<Task> loadMoreData, 
			System.Func<Task> reloadData, 
			System.Func<Task> onError = null);

		void LoadMore();

		void Reload();

		void OnError();

		void RaiseStateChanged();
	}
}
