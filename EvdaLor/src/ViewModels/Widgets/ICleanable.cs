/*
 * Contract with a single parameterless Clean method.
 */
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Widgets
{
	interface ICleanable
	{
		void Clean();
	}
}
