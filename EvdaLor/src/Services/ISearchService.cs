/*
 * Runs a pattern search of a given SearchType, with the result wrapped in a Response.
 */
using System.Threading.Tasks;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface ISearchService
    {
        Task<Response<SearchResult>> Serach(string pattern, SearchType searchType);
    }
}
