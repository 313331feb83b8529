/*
 * Declares a parameterless void delegate named DownloadCompletedArgs.
 */
namespace EvdaLor.Utils
{
	public delegate void DownloadCompletedArgs();
}
