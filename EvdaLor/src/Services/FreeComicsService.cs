/*
 * Keeps an in-memory set of in-app ids that the remote side marks as free. It also copies the
 * fetched in-app list into the local repository. Refreshes are throttled to at most one every ten
 * minutes, measured with the local clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvdaLor.Services
{
    class FreeComicsService
    {
        private readonly IRemoteRepository remoteRepository;
        private readonly ILocalRepository localRepository;
        private readonly HashSet<int> frreIds;

        private DateTime lastUpdateTime = DateTime.MinValue;

        public FreeComicsService(IRemoteRepository remoteRepository, ILocalRepository localRepository)
        {
            this.remoteRepository = remoteRepository;
            this.localRepository = localRepository;
            frreIds = new HashSet<int>();
        }

        /// <summary>
        /// Until a sync has succeeded the set is empty, so every id reports as not free.
        /// </summary>
        public bool IsFree(int inappId) => frreIds.Contains(inappId);

        public void Syncronize()
        {
            // The timestamp is taken before the request. A failed request therefore still blocks
            // new attempts for ten minutes.
            if (lastUpdateTime + TimeSpan.FromMinutes(10) > DateTime.Now)
                return;
            lastUpdateTime = DateTime.Now;
            var response = remoteRepository.GetInApps();
            if (response.IsSuccess)
            {
                // The set is rebuilt only on success, so a failed fetch keeps the previous free
                // ids.
                frreIds.Clear();
                foreach (var inapp in response.Data.Where(inapp => inapp.IsFree))
                    frreIds.Add(inapp.Id);
                localRepository.UpdateInApps(response.Data, true);
            }
        }
    }
}
