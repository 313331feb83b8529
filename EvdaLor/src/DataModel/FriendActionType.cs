/*
 * Friend activity kinds with explicit codes; Unknown is -1 and the rest count up from zero.
 */
namespace EvdaLor.DataModel
{
	public enum FriendActionType
	{
		Unknown = -1,
		Registering = 0,
		PlayingGame = 1,
		Reviewing = 2,
		Commenting = 3
	}
}
