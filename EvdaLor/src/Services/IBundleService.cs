/*
 * Purchases a bundle, fetches bundles for a series id, and accepts a list of remote bundles to
 * update from.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface IBundleService
    {
        Task<Response> PurchaseBundleAsync(Bundle bundle);
        Task<List<Bundle>> GetBundles(int seriesId);
        void UpdateBundles(List<Bundle> remoteBundles);
    }
}
