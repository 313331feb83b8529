/*
 * Friendship states; None comes last, so its value is 3, not zero.
 */
namespace EvdaLor.DataModel
{
	public enum FriendStatus
	{
		Requested,
		Friend,
		Invited,
        None
    }
}
