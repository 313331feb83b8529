/*
 * Asynchronous lookup of data by key, plus a Reset method.
 */
using System.Threading.Tasks;

namespace EvdaLor.Models.Reader
{
	public interface IDataRepository<TKey, TData> 
	{
		Task<TData> GetAsync(TKey dataId);

        void Reset();
    }
}
