/*
 * Object kinds a friend action can concern, with None first at zero.
 */
namespace EvdaLor.DataModel
{
	public enum FriendActionObject
	{
		None,
		Single,
		Series,
		News,
		Review,
		Comment,
    }
}
