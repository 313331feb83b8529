/*
 * Reader page layouts; Single is an alias with the same value as Page.
 */
namespace EvdaLor.DataModel
{
	public enum ReaderPageMode
	{
		Page,
		Centrefold,
		Single = Page
    }
}
