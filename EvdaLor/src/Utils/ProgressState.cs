/*
 * Enumerates progress states with explicit numeric values from zero through six.
 */
namespace EvdaLor.Utils
{
	public enum ProgressState 
	{
		None = 0,
		Complete = 1,
		InProgress = 2,
		Waiting = 3,
		Paused = 4,
		NoChange = 5,
		LoadingPages=6
	}
}
