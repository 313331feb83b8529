/*
 * Typed provider contract that returns data asynchronously, optionally from cache only.
 */
using System.Threading.Tasks;

namespace EvdaLor.ViewModels.Widgets
{
	public interface IWidgetDataProvider<T> : IWidgetDataProvider
	{
		Task<T> GetDataAsync(bool onlyCached);
	}
}
