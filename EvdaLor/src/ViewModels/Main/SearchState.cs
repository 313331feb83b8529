/*
 * Enumerates search progress, the shop page mode and the social login state.
 */
namespace EvdaLor.ViewModels.Main
{
	enum SearchState
	{
		NotStarted,
		Searching,
		NotFound, 
		Normal,
	}

	enum ShopPageState
	{
		Shop,
		Search,
	}

	enum SocialState
	{
		LogOff,
		Normal,
	}
}
