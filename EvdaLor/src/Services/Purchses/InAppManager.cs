/*
 * Keeps an in-memory map of in-app products by id, first filled from the local repository and
 * later replaced by refreshes. A refresh has two steps: reload the product list from the remote
 * repository, then ask the native store provider for prices of the non-free products. Two flags
 * track which step is done, and a forced refresh clears both. Each finished step is saved back to
 * the local repository. Singles registered for prices get their InApp reassigned after prices
 * arrive. An interlocked flag lets only one refresh run at a time, and a periodic checker starts
 * forced refreshes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Utils;

namespace EvdaLor.Services.Purchses
{
    class InAppManager
    {
        private readonly ILocalRepository localRepository;
        private readonly IRemoteRepository remoteRepository;
        private readonly INativeInAppsProvider nativeInAppsProvider;
        private readonly UpdateChecker priceUpdater;
        /// <summary>
        /// Holds 0 when idle and 1 while a refresh runs; it is set with Interlocked.Exchange in
        /// UpdateInApps.
        /// </summary>
        private int updating;
        /// <summary>
        /// Loaded means the remote list has been fetched; updated means store prices have been
        /// applied to it, so a new load clears updated.
        /// </summary>
        private bool inAppsLoaded;
        private bool inAppsUpdated;
        /// <summary>
        /// Singles whose InApp property is re-resolved every time a price update succeeds.
        /// </summary>
        private readonly HashSet<Single> requestedPrices = new HashSet<Single>();

        private readonly ConcurrentDictionary<int, InApp> inApps = new ConcurrentDictionary<int, InApp>();

        public InAppManager(ILocalRepository localRepository, IRemoteRepository remoteRepository, INativeInAppsProvider nativeInAppsProvider)
        {
            this.localRepository = localRepository;
            this.remoteRepository = remoteRepository;
            this.nativeInAppsProvider = nativeInAppsProvider;

            foreach (var inApp in localRepository.GetInApps())
            {
                inApps.TryAdd(inApp.Id, inApp);
            }

            // The periodic callback always runs a forced refresh, so both steps run again.
            priceUpdater = new UpdateChecker(30,
                () => { UpdateInApps(true); });
            priceUpdater.StartAutoUpdate(15);
        }

        public void RegisterSingleToUpdatePrice(Single single)
        {
            // The single gets the cached entry at once, possibly InApp.NotFound, and the refresh
            // started next may replace it.
            single.InApp = GetInApp(single.InAppId);
            requestedPrices.Add(single);
            UpdateInApps();
        }

        public InApp GetInApp(int inappId)
        {
            InApp inApp;
            // Unknown ids return the InApp.NotFound sentinel instead of null.
            if (!inApps.TryGetValue(inappId, out inApp))
            {
                return InApp.NotFound;
            }
            return inApp;
        }

        public async Task UpdateInAppsAsync(bool force)
        {
            if (force)
            {
                inAppsUpdated = false;
                inAppsLoaded = false;
            }
            if (!inAppsLoaded)
            {
                // The remote call runs on the thread pool. If it fails, the map and flags stay as
                // they were, and the price step below still runs on the existing entries.
                var response = await Task.Run(() => remoteRepository.GetInApps());
                if (response.IsSuccess)
                {
                    // Free products get the localized free price and are enabled here, because
                    // they are left out of the store price lookup below.
                    foreach (var inapp in response.Data.Where(inapp => inapp.IsFree))
                    {
                        inapp.Price = AppResources.Free;
                        inapp.IsEnabled = true;
                    }
                    localRepository.UpdateInApps(response.Data, true);
                    inApps.Clear();
                    foreach (var inapp in response.Data)
                    {
                        inApps[inapp.Id] = inapp;
                    }
                    // The freshly loaded objects carry no store prices yet, so the price step must
                    // run for them.
                    inAppsUpdated = false;
                    inAppsLoaded = true;
                }
            }
            if (!inAppsUpdated)
            {
                var result =
                    await nativeInAppsProvider.UpdatePricesAsync(inApps.Values.Where(inapp => !inapp.IsFree).ToList());
                // If the store update returns false, inAppsUpdated stays false and the next call
                // retries the price step.
                if (result)
                {
                    localRepository.UpdateInApps(inApps.Values, false);
                    foreach (var single in requestedPrices)
                    {
                        single.InApp = GetInApp(single.InAppId);
                    }
                    inAppsUpdated = true;
                }
            }
        }

        private async void UpdateInApps(bool force = false)
        {
            // A call made while another refresh is running returns at once, so a force request
            // made during that time is dropped, not queued.
            if (Interlocked.Exchange(ref updating, 1) == 1)
            {
                return;
            }

            try
            {
                await UpdateInAppsAsync(force);
            }
            catch
            {
                // A failed refresh keeps the current cache; the next refresh tries again.
            }
            finally
            {
                // Reset only after the await finishes, whether or not the update threw.
                updating = 0;
            }
        }
    }
}
