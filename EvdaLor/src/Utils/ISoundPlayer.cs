/*
 * Contract exposing a single sound call named SmoothButton.
 */
namespace EvdaLor.Utils
{
	public interface ISoundPlayer
	{
		void SmoothButton();
	}
}
