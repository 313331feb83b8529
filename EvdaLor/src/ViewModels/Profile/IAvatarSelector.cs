/*
 * Declares a parameterless delegate that returns image bytes.
 */
namespace EvdaLor.ViewModels.Profile
{
	public delegate byte[] GetImageDelegate();
}
