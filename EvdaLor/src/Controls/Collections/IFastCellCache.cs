/*
 * Contract with one method that flushes all of an implementer's caches.
 */
namespace EvdaLor.Controls.Collections
{
	public interface IFastCellCache
	{
		void FlushAllCaches();
	}
}
