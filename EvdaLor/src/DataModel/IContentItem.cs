/*
 * Read-only id, name, description and small cover string of a content item.
 */
namespace EvdaLor.DataModel
{
	public interface IContentItem
	{
		int Id { get; }
		string Name { get; }
		string Description { get; }
		string SmallCover { get; }
	}
}
