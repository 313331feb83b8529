using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
    class EmtyBundleService : IBundleService
    {

        public Task<List<Bundle>> GetBundles(int seriesId)
        {
            return Task.FromResult(new List<Bundle>());
        }

        public void UpdateBundles(List<Bundle> remoteBundles)
        {

        }

        public Task<Response> PurchaseBundleAsync(Bundle bundle)
        {
            // Every purchase attempt fails, whatever bundle is passed.
            return Task.FromResult(Response.Error());
        }
    }

    class BundleService : IBundleService
    {
        private readonly IRemoteRepository remoteRepository;
        private readonly AsyncDataCache<Bundle> bundleCache;
        private readonly PurchaseService purchaseService;

        public BundleService(IRemoteRepository remoteRepository,
            ILocalRepository localRepository,
            PurchaseService purchaseService)
        {
            this.remoteRepository = remoteRepository;
            this.purchaseService = purchaseService;
            // GetRemoteBundles is given to the cache as its loader. The cache, not this class,
            // decides when the remote side is asked and which ids it asks for.
            bundleCache = new AsyncDataCache<Bundle>(
                new VersionableDataCache<Bundle>(localRepository,
                GetRemoteBundles));
        }

        public Task<Response> PurchaseBundleAsync(Bundle bundle)
        {
            return purchaseService.PurchaseBundleAsync(bundle);
        }

        public async Task<List<Bundle>> GetBundles(int seriesId)
        {
            var allBundles = await bundleCache.GetAllDataAsync(false);
            // The cache holds bundles for every series. Filtering happens here on each call, so a
            // series with no bundles gives an empty list, not null.
            return allBundles.Where(b => b.SeriesId == seriesId).ToList();
        }

        public void UpdateBundles(List<Bundle> remoteBundles)
        {
            // Remote bundles pushed here go into the cache directly, without a call to the loader.
            bundleCache.SetActualData(remoteBundles);
        }

        private Response<List<Bundle>> GetRemoteBundles(IEnumerable<int> ids)
        {
            // The whole remote catalogue is downloaded even when only a few ids are wanted. A
            // failed response is passed back unchanged.
            var response = remoteRepository.GetAllBundles();
            if (!response.IsSuccess)
                return response;

            var data = new List<Bundle>();
            // ToDictionary throws ArgumentException if the remote list has two bundles with the
            // same Id.
            var dictionary = response.Data.ToDictionary(b => b.Id);
            // The result keeps the order of the requested ids. Ids missing remotely are skipped,
            // and a repeated id is added again. For example, asking for [7, 3, 7] when only 3 and
            // 7 exist yields bundles 7, 3, 7.
            foreach (var id in ids)
            {
                Bundle bundle;
                if (dictionary.TryGetValue(id, out bundle))
                    data.Add(bundle);
            }
            return Response.Success(data);
        }
    }
}
