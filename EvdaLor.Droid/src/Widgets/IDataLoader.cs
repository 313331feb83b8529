/*
 * Implemented by widgets that can be asked to load more data.
 */
namespace EvdaLor.Droid.Widgets
{
    internal interface IDataLoader
    {
        void LoadMoreData();
    }
}
