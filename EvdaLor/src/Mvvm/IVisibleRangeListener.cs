/*
 * Declares a parameterless callback delegate and a listener that receives the first and last
 * visible indexes.
 */
namespace EvdaLor.Mvvm
{
    public delegate void InitailaItemsAdded();

    interface IVisibleRangeListener
    {
        void OnVisibleRangeChanged(int firstIndex, int lastIndex);
    }
}
