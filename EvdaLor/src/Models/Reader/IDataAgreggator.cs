/*
 * Combines any number of TData values, passed as params, into one.
 */
namespace EvdaLor.Models.Reader
{
	public interface IDataAgreggator<TData> 
	{
		TData Aggregate(params TData[] data);
    }
}
