/*
 * Contract for an object that reports its Xamarin.Forms Size.
 */
using Xamarin.Forms;

namespace EvdaLor.Utils
{
	public interface IMeasuarable
	{
		Size Measure();
	}
}
