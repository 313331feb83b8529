/*
 * Page view model offering separate portrait and landscape item inflaters.
 */
using EvdaLor.Utils;

namespace EvdaLor.Mvvm
{
	public interface IListOrientedPageViewModel
	{
        ViewModelInflater PortraitCollection { get; }
        ViewModelInflater LandscapeCollection { get; }
    }
}
