/*
 * A view whose full-screen and tab-hiding flags can be read and set.
 */
using EvdaLor.Mvvm;
namespace EvdaLor.Controls
{
	public interface IMainFlowPage : IView
	{
		bool IsFullScreen { get; set; }
		bool HideTabs { get; set; }
	}
}
