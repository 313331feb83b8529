/*
 * Exposes a Changed event carrying the item, index and collection action.
 */
namespace EvdaLor.Mvvm
{
	public interface INotifyChanged<T>
	{
		event CollectionCangedEventHandler<T> Changed;
	}
}
