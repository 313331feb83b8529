/*
 * Result kinds of a friend action, from None through PageComment.
 */
namespace EvdaLor.DataModel
{
	public enum FriendActionResult
	{
		None,
		Profile,
		Review,
		Comment,
		PageComment
	}
}
