/*
 * Runs searches through the remote repository and replaces the returned singles and series with
 * cached content objects. SearchResult bundles the three result lists with their total count.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
	public class SearchResult
	{
		public static SearchResult Empty()
		{
			return new SearchResult(new List<Single>(), new List<Series>(), new List<User>());
		}

		public static SearchResult Create(List<Single> singles, List<Series> series, List<User> users)
			{
			return new SearchResult(singles, series, users);
		}

		private SearchResult(List<Single> singles, List<Series> series, List<User> users)
		{
		    Singles = singles;
			Series = series;
			Users = users;
			// Null lists count as zero, and Count is fixed here, so later changes to the lists are
			// not reflected. For example, 2 singles, null series and 3 users give 5.
			Count = (singles?.Count ?? 0) + (series?.Count ?? 0) + (users?.Count ?? 0);
		}

		public List<Single> Singles { get; }

		public List<Series> Series { get; }

		public List<User> Users { get; }

		public int Count { get; }
	}

    internal class SearchService
        : ISearchService
    {
		private readonly IRemoteRepository remoteRepository;

		private readonly IContentService contentService;

        public SearchService(IRemoteRepository remoteRepository, IContentService contentService)
        {
            this.remoteRepository = remoteRepository;
			this.contentService = contentService;
		}

		public async Task<Response<SearchResult>> Serach(string pattern, SearchType searchType)
	    {
		    // SearchType.None returns an empty result without a remote call.
		    if (SearchType.None == searchType)
		    {
			    return Response.Success(SearchResult.Empty());
		    }

			var response = await Task.Run(() => this.remoteRepository.Search(pattern, searchType));

			if (!response.IsSuccess)
		    {
			    // A failed response is returned unchanged, without cache lookups.
			    return response;
		    }

			var cachedSeries = contentService.GetCachedSeries(response.Data.Series);

			// Users are passed through as returned; only singles and series are swapped for cached
			// objects.
			return Response.Success(SearchResult.Create(this.contentService.GetCachedSingles(response.Data.Singles), cachedSeries, response.Data.Users));
		}
    }
}
