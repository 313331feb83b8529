/*
 * Exposes a Xamarin.Forms INavigation instance to the navigation layer.
 */
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
    internal interface IModalNaviationProvider
    {
        INavigation Navigation { get; }
    }
}
