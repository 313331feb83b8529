/*
 * Picks a Xamarin.Forms View for an item, with an optional parameter.
 */
using Xamarin.Forms;

namespace EvdaLor.Mvvm
{
    public interface IViewSelector
    {
        View GetView(object item, object parameter = null);
    }
}
