/*
 * Promotion targets: a URL, a series or a shelf.
 */
namespace EvdaLor.DataModel
{
    public enum PromotionType
    {
		Url,
		Series,
		Shelf
	}
}
