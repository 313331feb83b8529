/*
 * Contract for a titled widget whose data loads or reloads, optionally from cache.
 */
using System.Threading.Tasks;

namespace EvdaLor.Services
{
	public interface IWidget
	{
		string Title { get; }
		
		Task LoadData(bool onlyCached = false);

		Task ReloadData(bool onlyCached = false);
	}

	public interface IWidget<out T> : IWidget
	{
		T Data { get; }
	}
}
