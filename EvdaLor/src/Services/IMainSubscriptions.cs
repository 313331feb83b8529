/*
 * Declares review sort orders, a promotion-data callback, and combinable search targets.
 */
using System;
using System.Collections.Generic;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
	internal enum SortType
	{
		None = 0,
		NewReview = 1,
		PopularReview = 2,
	}

	delegate void PromotionLoadedCallback(EvdaLor.DataModel.Single nextSingle, Series currentSeries, List<EvdaLor.DataModel.Single> relatedSingles, DateTime lastReleaseDate);

	/// <summary>
	/// Values combine by OR; for example Singles | Users gives 5.
	/// </summary>
	[Flags]
	public enum SearchType
	{
		None = 0,
		Singles = 1 << 0,
		Series = 1 << 1,
		Users = 1 << 2,
	}
}
