/*
 * Enumerates shelf categories and the two widget pages, Start and Recomendations.
 */
namespace EvdaLor.Services
{
	public enum ShelfType
	{
		None = 0,
		Popular,
		Friends,	
		New, 
		Free,
		Discount,	
		ReadingNow,
		Vision,
	}

	public enum WigetsPage
	{
		Start = 0,
		Recomendations = 1,
	}
}
