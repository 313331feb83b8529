/*
 * Keeps the user's purchased singles in an in-memory cache keyed by single id, backed by a local
 * repository and reconciled against a remote library. UpdateLibrary is the hub: under
 * libraryLocker it loads the local library once, then, unless skipped or already synced, fetches
 * the remote library, sorts each entry into new, updated, consistent or deleted, downloads content
 * for new and updated singles, refreshes reading states and hidden objects, and replaces the
 * purchased bundle set. The listing methods run UpdateLibrary on a worker thread and then sort or
 * filter its result. Per-single content and reading state are loaded or saved by indexing the
 * cache directly, so the single must already be in it. Changes are reported through
 * EpisodeStateChanged, queued on MainThread, and Drop wipes local tables, files and cache and
 * marks the user unauthenticated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;
using Xamarin.Forms;
using EvdaLor.API;
using Single = EvdaLor.DataModel.Single;
using Page = EvdaLor.DataModel.Page;
using Frame = EvdaLor.DataModel.Frame;
using HiddenObject = EvdaLor.DataModel.HiddenObject;

namespace EvdaLor.Services
{
	class PrivateContentService: IPrivateContentService
	{
		/// <summary>
		/// Result of comparing the remote library's identities with the cache, filled by
		/// GetLibraryState: new and updated entries are identities still to be loaded, while
		/// deleted and consistent entries are existing cached wrappers.
		/// </summary>
		private class LibraryState
		{
			public readonly List<Identity> NewSinglesIds;
			public readonly List<Identity> UpdatedSinglesId;
			public readonly List<PurchasedSingle> DeletedSingles;
			public readonly List<PurchasedSingle> ConsistentSingles;

			public LibraryState()
			{
				UpdatedSinglesId = new List<Identity>();
				NewSinglesIds = new List<Identity>();
				DeletedSingles = new List<PurchasedSingle>();
				ConsistentSingles = new List<PurchasedSingle>();
			}
		}

		private readonly IContentService contentService;
		private readonly IFileManager fileManager;
		private readonly ILocalRepository localRepository;
		private readonly IRemoteRepository remoteRepository;
		/// <summary>
		/// Ids of purchased bundles read by IsPurchased; refilled from the local table in
		/// LoadLocalLibrary and from the remote library in UpdateLibrary.
		/// </summary>
		private readonly HashSet<int> bundles = new HashSet<int>();

		/// <summary>
		/// Set only after a remote sync whose content loading succeeded; SetNeedReload,
		/// InvalidateLibrary and Drop clear it, so the next UpdateLibrary(false) contacts the
		/// remote library again.
		/// </summary>
		private bool isLibrarySynced = false;
		/// <summary>
		/// Guards LoadLocalLibrary so the local tables are read into the cache once, until Drop
		/// resets it.
		/// </summary>
		private bool libraryLoaded = false;
		private bool authentificated = false;
		private DateTime lastReloadTime = DateTime.MinValue;

		/// <summary>
		/// Keyed by SingleId; InitPurchsedSingle adds entries and DeleteSingles removes them.
		/// Several public methods index it directly and throw for an id that is not cached.
		/// </summary>
		private readonly Dictionary<int, PurchasedSingle> purchasedSingleCache = new Dictionary<int, PurchasedSingle>();
		private readonly object libraryLocker = new object();

		public event EventHandler<List<SeriesEpisode>> EpisodeStateChanged;

		public PrivateContentService(IContentService contentService, ILocalRepository localRepository, IRemoteRepository remoteRepository, IFileManager fileManager)
		{
			this.contentService = contentService;
			this.localRepository = localRepository;
			this.remoteRepository = remoteRepository;
			this.fileManager = fileManager;
		}

		public bool Syncronized
		{
			get { return isLibrarySynced; }
		}

		public bool HasContent
		{
			get
			{
				// Before the first successful sync, content is assumed to exist; after it, only a
				// non-empty cache counts. An unauthenticated user never has content.
				return authentificated && (!isLibrarySynced || purchasedSingleCache.Count > 0);
			}
		}

		public void SetNeedReload(bool force = false)
		{
			lock (libraryLocker) {
				contentService.SetNeedReload(force);
				// Throttles resets: lastReloadTime starts at MinValue, so the first call always
				// resets; a second unforced call 5 seconds later only forwards to contentService,
				// while one 12 seconds later clears the sync flag again.
				if (force || DateTime.Now - lastReloadTime > TimeSpan.FromSeconds(10)) {
					isLibrarySynced = false;
					lastReloadTime = DateTime.Now;
				}
			}
		}

		public Task<bool> IsPurchased(int bundleId)
		{
			return Task.Run(() => {
				// May run a full remote sync when the library is not yet synced.
				this.UpdateLibrary(false);
				return bundles.Contains(bundleId);
			});
		}

		public Task<IEnumerable<Single>> GetRecentlyPurcasedSinglesAsync(bool cached)
		{
			return Task.Run(() => {
				var purchasedSingles = UpdateLibrary(cached).ToList();
				// Unfinished singles (below 100 percent) come first, newest purchase first;
				// finished ones follow, most recently touched first. A single at 40 percent always
				// precedes one at 100 percent, whatever their dates.
				var list = purchasedSingles.Where(p => p.ReadingState.ReadingPercents < 100).OrderByDescending(p => p.ReadingState.PurchaseDate).ToList();
				list.AddRange(purchasedSingles.Where(p => p.ReadingState.ReadingPercents >= 100).OrderByDescending(p => p.ReadingState.LastTouchedAt).ToList());
				return list.Select(p => p.Single);
			});
		}

		public Task<IEnumerable<Single>> GetReadingNowSinglesAsync(bool cached)
		{
			return Task.Run(() => {
				var purchasedSingles = UpdateLibrary(cached).ToList();
				// Same split as the recently purchased list, but unfinished singles are ordered by
				// LastTouchedAt instead of PurchaseDate.
				var list = purchasedSingles.Where(p => p.ReadingState.ReadingPercents < 100).OrderByDescending(p => p.ReadingState.LastTouchedAt).ToList();
				list.AddRange(purchasedSingles.Where(p => p.ReadingState.ReadingPercents >= 100).OrderByDescending(p => p.ReadingState.LastTouchedAt).ToList());
				return list.Select(p => p.Single);
			});
		}
			

		public Task<IEnumerable<Single>> GetVisionSinglesAsync(bool cached)
		{
			return Task.Run(() => {

				return UpdateLibrary(cached).Select(ps => ps.Single).Where(s => !s.IsBubble);
			});
		}

		public Task<List<Series>> GetPurchasedSeriesAsync(bool cached)
		{
			return Task.Run(() => {
				// Collects the distinct series ids of all episodes in bubble singles, then
				// resolves them through contentService in one call.
				var set = new HashSet<int>();
				foreach (var episode in UpdateLibrary(cached).Where(ps => ps.Single.IsBubble).SelectMany(ps => ps.Single.Episodes)) {
					set.Add(episode.SeriesId);
				}
				return contentService.GetSeries(set);
			});
		}

		public async Task<bool> LoadSingleContentAsync(int singleId)
		{
			Logger.Info(string.Format("singleId={0}", singleId));
			// Throws if the single is not in the cache.
			var purchasedSingle = purchasedSingleCache[singleId];

			// A successful fetch is persisted through UpdateSingleContent; whether it succeeds or
			// not, the result is decided by the local record read below.
			var result = await Task.Run(() => remoteRepository.GetSinglesContent(new[] { singleId }));
			if (result.IsSuccess)  {
				UpdateSingleContent(result.Data[0], purchasedSingle);
			} else {
				Logger.Info("no remote content, try using local");
			}

			var localSingle = localRepository.Get<PurchasedSingleContent>(singleId);
			// A missing local record counts as not loaded.
			if (localSingle?.Loaded ?? false) {
				purchasedSingle.Pages = localRepository.Where<Page>(p => p.SingleId == singleId);
				purchasedSingle.Frames = localRepository.Where<Frame>(f => f.SingleId == singleId);
				return true;
			} else {
				Logger.Error("content not found");
				return false;
			}

		}
			
		public Task SaveStateAsync(int singleId, ReadingState state)
		{
			// Nothing is stored or sent for an unauthenticated user; a completed task is returned.
			if (!authentificated) {
				return Task.FromResult(true);
			}
			var single = purchasedSingleCache[singleId];
			// The caller's object is marked opened, persisted and sent remotely, while the cache
			// receives state.Clone().
			state.IsOpened = true;
			single.ReadingState = state.Clone();
			localRepository.InsertOrReplace(state);
			localRepository.InsertOrReplace(LocalReadingState.GetFrom(state));
			InvokeStateChanged(new List<PurchasedSingle> { single });
			// Local saves and the event queueing happen on the caller's thread; only the remote
			// send runs on a worker.
			return Task.Run(() => remoteRepository.SendSingleReadingState(state));
		}



		public async Task<ReadingState> LoadStateAsync(int singleId)
		{
			var single = purchasedSingleCache[singleId];
			// On success the remote state replaces the cached one and its hidden objects are
			// reconciled with local rows.
			var result = await Task.Run(() => remoteRepository.GetSingleReadingState(singleId));
			if (result.IsSuccess) {
				localRepository.InsertOrReplace(result.Data);
				single.ReadingState = result.Data;
				single.HiddenObjects = UpdateHiddenObjects(result.Data.HiddenObjects, singleId);
				InvokeStateChanged(new List<PurchasedSingle> { single });
			}
			// Locally kept fields override the state even when the remote call failed, falling
			// back to defaults when nothing is stored.
			var localState = localRepository.Get<LocalReadingState>(single.SingleId) ?? LocalReadingState.Default(single.SingleId);
			localState.ApplyTo(single.ReadingState);
			return single.ReadingState;
		}

		public Task InvalidateLibrary()
		{
			isLibrarySynced = false;
			return Task.Run(() => UpdateLibrary(false));
		}

		public void Initialize(MyUserData user, UserSettings settings)
		{
			// Drop also clears authentificated; the flag is then set from the user anyway.
			if (user.IsAutentificated) {
				fileManager.Start(settings);
			} else {
				fileManager.Stop();
				Drop();
			}
			authentificated = user.IsAutentificated;
		}

		public void UpdatePageState(Page page)
		{
			localRepository.InsertOrReplace(page);
		}

		public void UpdateHiddenObject(HiddenObject hiddenObject, bool isConsumedNow = false)
		{
			localRepository.InsertOrReplace(hiddenObject);
			if (isConsumedNow) {
				// The local row is always written; the remote consume call happens only for a
				// consumption made now.
				remoteRepository.ConsumeHiddenObject(hiddenObject.Id);
			}
		}

		public IEnumerable<PurchasedSingle> UpdateLibrary(bool skipUpdate)
		{
			lock (libraryLocker) {
				// An unauthenticated user gets a fresh empty list and nothing is loaded.
				if (!authentificated) {
					return new List<PurchasedSingle>();
				}
				LoadLocalLibrary();

				// Returns the cache's live value collection without contacting the remote library.
				if (skipUpdate || isLibrarySynced) {
					return purchasedSingleCache.Values;
				}
				var result = remoteRepository.GetUserLibrary();
				// On failure isLibrarySynced stays false, so the next call retries the sync.
				if (!result.IsSuccess) {
					return purchasedSingleCache.Values;
				}


				// ToDictionary throws if the remote progress list holds the same LocalizedSingleId
				// twice.
				var readingStates = result.Data.ReadingProgresses.Select(p => p.Convert()).ToDictionary(s => s.LocalizedSingleId);
				var state = GetLibraryState(result.Data.ReadingProgresses.Select(s => s.LocalizedSingleId));
				// This is the same list object as ConsistentSingles; new and updated wrappers are
				// appended to it.
				var updatedPurchasedSingles = state.ConsistentSingles;

				// Singles missing from the remote library are removed from the cache before any
				// content is fetched.
				DeleteSingles(state.DeletedSingles);

				bool loadSucessed;
				updatedPurchasedSingles.AddRange(UpdateOrLoadSinglesContents(state, readingStates, out loadSucessed));
				// Every wrapper in the list came from the remote progress list, so its id is a key
				// of readingStates.
				UpdateReadingStates(updatedPurchasedSingles, readingStates);
				bundles.Clear();
				// A null bundle set is treated as empty; the in-memory set is cleared and refilled
				// from the remote ids.
				var purchasedBundles = (result.Data.PurchasedBundles ?? new Thrift.Collections.THashSet<int>()).Select(id => new PurchasedBundle { Id = id }).ToList();
				localRepository.InsertOrReplaceAll(purchasedBundles);
				foreach (var item in purchasedBundles) {
					bundles.Add(item.Id);
				}
				// A failed content fetch leaves the library unsynced so the next call repeats the
				// sync. The returned list holds only the singles handled in this sync, not
				// necessarily every cached value.
				isLibrarySynced = loadSucessed;
				return updatedPurchasedSingles;
			}
		}

		public bool AddNewSingleToLibrary(int singleId)
		{
			lock (libraryLocker) {
				// A single already in the cache returns true without any remote call.
				if (purchasedSingleCache.ContainsKey(singleId)) {
					return true;
				}

				var response = remoteRepository.GetSingleReadingState(singleId);
				if (!response.IsSuccess) {
					return false;
				}

				var state = response.Data;
				var single = contentService.GetSingle(singleId);
				var result = remoteRepository.GetSinglesContent(new[]{singleId});
				// A failed content fetch still adds the single; UpdateSingleContent's null path
				// gives it empty pages and frames.
				AddSingleToLibraryImpl(single, state, result.IsSuccess ? result.Data[0] : null);
				return true;
			}
		}

		public void DeleteSingleContent(int singleId)
		{
			var localContent = localRepository.Get<PurchasedSingleContent>(singleId);
			// Expects a local content record to exist; already unloaded content is left alone.
			if (!localContent.Loaded) {
				return;
			}

			// The record is kept with Loaded false, so LoadSingleContentAsync reports no content
			// and the next UpdateSingleContent does a full insert.
			localContent.Loaded = false;

			var single = purchasedSingleCache[singleId];
			// Files are deleted while their page and hidden object rows still exist, before the
			// rows are removed.
			fileManager.DeleteFiles(localRepository.Where<Page>(p => p.SingleId == singleId));
			fileManager.DeleteFiles(localRepository.Where<HiddenObject>(o => o.SingleId == singleId));

			localRepository.Delete<Page>(p => p.SingleId == singleId);
			localRepository.Delete<Frame>(f => f.SingleId == singleId);
			localRepository.Delete<HiddenObject>(o => o.SingleId == singleId);

			localRepository.InsertOrReplace(localContent);

			single.Pages = new List<Page>();
			single.Frames = new List<Frame>();
		}

		public void Drop()
		{
			lock (libraryLocker) {
				// The file manager is stopped before the files it handles are deleted.
				fileManager.Stop();
				fileManager.DeleteFiles(localRepository.GetAll<Page>());
				fileManager.DeleteFiles(localRepository.GetAll<HiddenObject>());
				localRepository.Drop<Page>();
				localRepository.Drop<Frame>();
				localRepository.Drop<PurchasedSingleContent>();
				localRepository.Drop<ReadingState>();
				localRepository.Drop<HiddenObject>();
				localRepository.Drop<LocalReadingState>();
				localRepository.Drop<NotificationSeries>();
				localRepository.Drop<PurchasedBundle>();
				// Cached Single objects are unlinked from their wrappers before the cache is
				// cleared.
				foreach (var purchasedSingle in purchasedSingleCache.Values) {
					purchasedSingle.Single.PurchasedSingle = null;
				}
				purchasedSingleCache.Clear();
				bundles.Clear();
				isLibrarySynced = false;
				libraryLoaded = false;
				authentificated = false;
			}
		}

		private void LoadLocalLibrary()
		{
			lock (libraryLocker) {
				if (libraryLoaded) {
					return;
				}

				// On iOS this runs once per storage, before the cache is filled.
				SetSkipSyncForAllPages();

				var contents = localRepository.GetAll<PurchasedSingleContent>();
				var singlesDict = contentService.GetSingles(contents.Select(c => c.LocalizedSingleId), true).ToDictionary(s => s.Id);
				var readingStatesDict = LoadLocalReadingStates();

				foreach (var localContent in contents) {
					// Assumes each content record has a matching single and a stored reading
					// state; a missing key throws.
					var purchsedSingle = InitPurchsedSingle(singlesDict[localContent.LocalizedSingleId], readingStatesDict[localContent.LocalizedSingleId]);
					LoadLocalContent(purchsedSingle);
				}

				var localBundles = localRepository.GetAll<PurchasedBundle>();
				bundles.Clear();
				foreach (var item in localBundles) {
					bundles.Add(item.Id);
				}
				libraryLoaded = true;
			}
		}

		private void SetSkipSyncForAllPages()
		{
			// Only iOS pages are excluded from cloud sync; the persisted CloudSyncSkipped flag
			// makes this happen once.
			if (Device.OS != TargetPlatform.iOS) {
				return;
			}
			var storageInfo = localRepository.GetStorageInfo();
			if (storageInfo.CloudSyncSkipped) {
				return;
			}
			var allPages = localRepository.GetAll<Page>();
			foreach (var page in allPages.Where(p => p.IsDownloaded)) {
				fileManager.SetSkipCloudSync(page);
			}
			storageInfo.CloudSyncSkipped = true;
			localRepository.UpdateStorageInfo(storageInfo);
		}

		private LibraryState GetLibraryState(IEnumerable<Identity> allSinglesIdentities)
		{
			var state = new LibraryState();
			// Starts with every cached id; ids seen in the remote list are removed, and whatever
			// remains is reported as deleted.
			var allSinglesIds = new HashSet<int>(purchasedSingleCache.Keys);

			// Example: cache {1 v1, 2 v1}, remote {1 v2, 3 v1} gives 3 as new, 1 as updated, 2 as
			// deleted and nothing consistent.
			foreach (var identity in allSinglesIdentities) {
				allSinglesIds.Remove(identity.Id);
				PurchasedSingle earlyPurcased;
				if (!purchasedSingleCache.TryGetValue(identity.Id, out earlyPurcased)) {
					state.NewSinglesIds.Add(identity);
				} else if (earlyPurcased.Single.Version != identity.Version){
					state.UpdatedSinglesId.Add(identity);
				} else {
					state.ConsistentSingles.Add(earlyPurcased);
				}
			}
			state.DeletedSingles.AddRange(allSinglesIds.Select(id => purchasedSingleCache[id]));
			return state;
		}

		private IEnumerable<PurchasedSingle> UpdateOrLoadSinglesContents(
			LibraryState library,
			Dictionary<int, ReadingState> readingStates,
			out bool isSuccess)
		{
			var newAndUpdatedPurchasedSingles = new List<PurchasedSingle>();
			// With nothing to load, isSuccess stays true and an empty list is returned.
			var newAndUpdatedSingles = contentService.GetSingles(library.NewSinglesIds.Union(library.UpdatedSinglesId), true).ToDictionary(s => s.Id);

			isSuccess = true;
			if (newAndUpdatedSingles.Count == 0) {
				return newAndUpdatedPurchasedSingles;
			}

			var result = remoteRepository.GetSinglesContent(newAndUpdatedSingles.Keys);
			// A content failure adds nothing, not even new singles, and marks the sync
			// unsuccessful.
			if (!result.IsSuccess) {
				isSuccess = false;
				return newAndUpdatedPurchasedSingles;
			}

			var contents = result.Data.ToDictionary(c => c.LocalizedSingleId);


			foreach (var identity in library.NewSinglesIds) {
				Single single;
				ReadingState readingState;
				// A new single needs both its metadata and a reading state, otherwise it is logged
				// and left out of the cache. Missing content is passed as null and yields empty
				// pages.
				if (newAndUpdatedSingles.TryGetValue(identity.Id, out single) && readingStates.TryGetValue(identity.Id, out readingState)) {
					PurchasedSingleContent content;
					contents.TryGetValue(identity.Id, out content);
					newAndUpdatedPurchasedSingles.Add(AddSingleToLibraryImpl(single, readingState, content));

				} else {
					Logger.Error(newAndUpdatedSingles.ContainsKey(identity.Id) ? string.Format("Fail to find readingState id={0} vaersion={1}", identity.Id, identity.Version) : string.Format("Fail to load single id={0} vaersion={1}", identity.Id, identity.Version));
				}
			}

			foreach (var identity in library.UpdatedSinglesId) {
				Single single;
				if (newAndUpdatedSingles.TryGetValue(identity.Id, out single)) {
					var purchasedSingle = purchasedSingleCache[identity.Id];
					purchasedSingle.UpdateSingle(single);
					// Indexing throws if the remote content list lacks this updated single.
					UpdateSingleContent(contents[identity.Id], purchasedSingle);
					newAndUpdatedPurchasedSingles.Add(purchasedSingle);
				} else {
					Logger.Error(string.Format("Fail to load single id={0} vaersion={1}", identity.Id, identity.Version));
				}
			}

			return newAndUpdatedPurchasedSingles;
		}

		private PurchasedSingle AddSingleToLibraryImpl(Single single, ReadingState readingState, PurchasedSingleContent content)
		{
			// The reading state and its hidden objects are persisted before the wrapper is created
			// and cached.
			localRepository.InsertOrReplace(readingState);
			localRepository.InsertOrReplaceAll(readingState.HiddenObjects);
			var newPurchasedSingle = InitPurchsedSingle(single, readingState);

			UpdateSingleContent(content, newPurchasedSingle);

			return newPurchasedSingle;
		}

		private void UpdateSingleContent(PurchasedSingleContent newContent, PurchasedSingle single)
		{
			// Without a local record, a placeholder with Version -1 stands in for the comparisons
			// below.
			var oldContent = localRepository.Get<PurchasedSingleContent>(single.SingleId);
			if (oldContent == null) {
				oldContent = new PurchasedSingleContent { LocalizedSingleId = single.SingleId, Version = -1 };
			}

			// With no new content, the existing or placeholder record is stored unchanged and the
			// wrapper gets empty pages and frames.
			if (newContent == null) {
				localRepository.InsertOrReplace(oldContent);
				single.Frames = new List<Frame>();
				single.Pages = new List<Page>();
				return;
			}

			//check is there no changes
			if (oldContent.Loaded && oldContent.Version == newContent.Version) {
				return;
			}
			Logger.Debug(string.Format("singleId={0}; oldContentVersion={1}; newContentVersion={2}", single.Single.Id, oldContent.Version, newContent.Version));
			// Loaded content is patched part by part: frames are replaced when FramesVersion
			// differs, and pages (rows and files) when PagesVersion differs, followed by
			// RaiseContentUpdated. Unloaded content is inserted in full.
			if (oldContent.Loaded) {
				if (oldContent.FramesVersion != newContent.FramesVersion) {
					Logger.Debug("Updating frames");
					localRepository.Delete<Frame>(f => f.SingleId == newContent.LocalizedSingleId);
					localRepository.InsertAll(newContent.Frames);
				}

				if (oldContent.PagesVersion != newContent.PagesVersion) {
					Logger.Debug("Updating pages");
					var oldPages = localRepository.Where<Page>(p => p.SingleId == newContent.LocalizedSingleId).ToList();
					fileManager.DeleteFiles(oldPages);
					foreach (var page in oldPages) {
						localRepository.Delete<Page>(page.Id);
					}
					localRepository.InsertOrReplaceAll(newContent.Pages);
					single.RaiseContentUpdated();
				}
			} else {
				localRepository.InsertOrReplaceAll(newContent.Pages);
				localRepository.InsertAll(newContent.Frames);
			}
			// The wrapper takes the new lists even if only one part was rewritten locally.
			single.RemoteSize = newContent.RemoteSize;
			single.Frames = newContent.Frames;
			single.Pages = newContent.Pages;

			// The new record is written last with Loaded true; its version numbers are what the
			// next comparison reads.
			newContent.Loaded = true;
			localRepository.InsertOrReplace(newContent);
		}

		private PurchasedSingle  InitPurchsedSingle(Single single, ReadingState readingState)
		{
			// Registers the wrapper in the cache, replacing any entry with the same id, and links
			// the Single back to it.
			var newPurchasedSingle = new PurchasedSingle(this);
			newPurchasedSingle.Single = single;
			newPurchasedSingle.SetFileManager(fileManager.GetManager(newPurchasedSingle));
			purchasedSingleCache[newPurchasedSingle.SingleId] = newPurchasedSingle;
			newPurchasedSingle.ReadingState = readingState;
			newPurchasedSingle.HiddenObjects = readingState.HiddenObjects;
			single.PurchasedSingle = newPurchasedSingle;
			return newPurchasedSingle;
		}

		private void DeleteSingles(List<PurchasedSingle> singles)
		{
			foreach (var single in singles) {
				single.Single.PurchasedSingle = null;
				InvokeStateChanged(singles);
				single.DropContent();
				purchasedSingleCache.Remove(single.SingleId);
				localRepository.Delete<PurchasedSingleContent>(single.SingleId);
			}
		}

		private void UpdateReadingStates(List<PurchasedSingle> singles, Dictionary<int, ReadingState> states)
		{
			// All remote states are persisted, including those whose single was not added to the
			// cache.
			localRepository.InsertOrReplaceAll(states.Values);
			foreach (var single in singles) {
				single.ReadingState = states[single.SingleId];
				single.HiddenObjects = UpdateHiddenObjects(single.ReadingState.HiddenObjects, single.SingleId);
			}
			InvokeStateChanged(singles);
		}

		private List<HiddenObject> UpdateHiddenObjects(List<HiddenObject> newObjects, int singleId)
		{
			// A local hidden object is kept only if the new list has the same id with the same
			// RemotePath, and its LocalPath is carried over. Otherwise its downloaded file and row
			// are deleted. Example: local id 5 at path a and new id 5 at path b gives deletion.
			foreach (var hiddenObject in localRepository.Where<HiddenObject>(h => h.SingleId == singleId)) {
				var newObject = newObjects.FirstOrDefault(h => h.Id == hiddenObject.Id);
				if (newObject != null && newObject.RemotePath == hiddenObject.RemotePath) {
					newObject.LocalPath = hiddenObject.LocalPath;
				}
				else {
					if (hiddenObject.IsDownloaded) {
						fileManager.DeleteFiles(new[] { hiddenObject });
					}
					localRepository.Delete<HiddenObject>(hiddenObject.Id);
				}
			}
			localRepository.InsertOrReplaceAll(newObjects);
			return newObjects;
		}

		private Dictionary<int, ReadingState> LoadLocalReadingStates()
		{
			var states = new Dictionary<int, ReadingState>();
			foreach (var readingState in localRepository.GetAll<ReadingState>()) {
				// Add throws if two stored states share a LocalizedSingleId.
				states.Add(readingState.LocalizedSingleId, readingState);
				readingState.HiddenObjects = localRepository.Where<HiddenObject>(h => h.SingleId == readingState.LocalizedSingleId);
			}
			return states;
		}

		private void LoadLocalContent(PurchasedSingle single)
		{
			var localContent = localRepository.Get<PurchasedSingleContent>(single.SingleId);
			single.Pages = localRepository.Where<Page>(p => p.SingleId == single.SingleId);
			single.Frames = localRepository.Where<Frame>(f => f.SingleId == single.SingleId);
			// Expects the single's local content record to exist.
			single.RemoteSize = localContent.RemoteSize;
			single.RaiseContentUpdated();
		}

		private void InvokeStateChanged(List<PurchasedSingle> singles)
		{
			// The event fires later on the main thread, reading the captured list's episodes at
			// that time.
			MainThread.Enqueue(() => {
				if (EpisodeStateChanged != null) {
					EpisodeStateChanged(this, singles.SelectMany(s => s.Single.Episodes).ToList());
				}
			});
		}
	}
}
