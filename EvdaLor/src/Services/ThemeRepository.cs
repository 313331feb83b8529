/*
 * Serves the current user's badges, skins and achievements by fetching them from a remote
 * repository and mirroring them into a local store. That local store backs the synchronous cached
 * getters and is the fallback when a remote call fails. Badge and skin lists are kept in memory
 * and reused only while the synchronized flag is set and no new achievements have been reported.
 * The flag is set only by the achievement refresh, from the server-enabled state, and is cleared
 * on every login change. Badge and skin selections are written to the in-memory user data at once
 * and sent to the server in the background without being awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal class ThemeRepository : IThemeRepository
    {
        private readonly IRemoteRepository remoteRepository;
        private readonly IUserService userService;
        private readonly ILocalRepository localRepository;

        /// <summary>
        /// After a successful fetch this holds the sorted list with UserBadge.Empty at index 0.
        /// </summary>
        private List<UserBadge> bages;
        private List<UserSkin> skins;
        private bool syncronized = false;
        /// <summary>
        /// Starts true so the first calls go to the server; only a successful achievement refresh
        /// clears it.
        /// </summary>
        private bool hasNew = true;

        public ThemeRepository(
            IRemoteRepository remoteRepository,
            IUserService userService,
            ILocalRepository localRepository)
        {
            this.remoteRepository = remoteRepository;
            this.userService = userService;
            this.localRepository = localRepository;
            
            // A login change drops both in-memory lists and the synchronized flag, so the next
            // list call fetches again.
            this.userService.LoginStateChanged += OnLoginStateChanged;
        }

        /// <summary>
        /// The lists must be loaded as well, so this stays false until each list has been fetched
        /// once after syncing.
        /// </summary>
        public bool Syncronized { get { return syncronized && bages != null && skins != null; } }

        public List<Achievement> GetCachedAchievements()
        {
            return this.localRepository.GetAll<Achievement>();
        }

        public UserBadge GetMyBadgeCached()
        {
            MyUserData user = userService.GetMyData();
            // Yields UserBadge.Empty when the stored id has no match in the local store, for
            // example before any fetch has filled it.
            return this.localRepository.GetAll<UserBadge>().FirstOrDefault(b => b.Id == user.BadgeId) ?? UserBadge.Empty;
        }

        public UserSkin GetMySkinCached()
        {
            MyUserData user = userService.GetMyData();
            return this.localRepository.GetAll<UserSkin>().FirstOrDefault(b => b.Id == user.SkinId) ?? UserSkin.Empty;
        }

        public async Task<List<UserBadge>> GetBagesAsync()
        {
            // The server is skipped only when a list exists, the achievement refresh reported the
            // server enabled, and no new achievements arrived since then.
            if (bages != null && syncronized && !hasNew)
            {
                return bages;
            }

            Response<List<UserBadge>> response = await Task.Run(() => remoteRepository.GetAllBages());

            if (response.IsSuccess)
            {
                bages = response.Data;
            }
            else
            {
                // On failure the field is left unchanged and a copy of the local badges is
                // returned with Empty in front, matching the leading entry of the success path.
                List<UserBadge> cached = new List<UserBadge>(localRepository.GetAll<UserBadge>());
                cached.Insert(0, UserBadge.Empty);
                return cached;
            }

            this.localRepository.InsertOrReplaceAll(bages);

            // Get list of available badges for user
            HashSet<int> avalableBageIds = new HashSet<int>(userService.GetMyData().AvailableBadges);

            // Define for each bage, is it avalable for current user
            foreach (UserBadge userBadge in bages)
            {
                userBadge.IsEnabled = avalableBageIds.Contains(userBadge.Id);
            }
            
            // Enabled badges come first, then higher ids within each group; for example, ids 3
            // (enabled), 5 and 7 (enabled) become 7, 3, 5.
            bages = bages
                .OrderByDescending(b => b.IsEnabled)
                .ThenByDescending(b => b.Id).ToList();
            bages.Insert(0, UserBadge.Empty);

            return bages;
        }

        public async Task<List<UserSkin>> GetSkinsAsync()
        {
            if (skins != null && syncronized && !hasNew)
            {
                return skins;
            }

            Response<List<UserSkin>> response = await Task.Run(() => remoteRepository.GetAllSkins());

            if (response.IsSuccess)
            {
                skins = response.Data;
            }
            else
            {
                // Unlike the badge fallback, no Empty entry is prepended here.
                return this.localRepository.GetAll<UserSkin>();
            }
            this.localRepository.InsertOrReplaceAll(skins);

            // Get list of available skins for user
            HashSet<int> avalableBageIds = new HashSet<int>(userService.GetMyData().AvailableSkins);

            // Define for each skin, is it avalable for current user
            foreach (UserSkin userSkin in skins)
            {
                userSkin.IsEnabled = avalableBageIds.Contains(userSkin.Id);
            }

            // This uses the same order as badges, but no Empty entry is added to skins.
            skins = skins.OrderByDescending(b => b.IsEnabled).ThenByDescending(b => b. Id).ToList();

            return skins;
        }

        public async Task<UserBadge> GetMyBageAsync(MyUserData user = null)
        {
            user = user ?? userService.GetMyData();

            List<UserBadge> bages = await GetBagesAsync();
            // The search runs over GetBagesAsync's result, which may trigger a fetch; an unmatched
            // id yields Empty.
            return bages.FirstOrDefault(b => b.Id == user.BadgeId) ?? UserBadge.Empty;
        }

        public async Task<UserSkin> GetMySkinAsync(MyUserData user = null)
        {
            user = user ?? userService.GetMyData();

            List<UserSkin> skins = await GetSkinsAsync();
            return skins.FirstOrDefault(b => b.Id == user.SkinId) ?? UserSkin.Empty;
        }

        public Task<List<Achievement>> GetMyActualAchieventsAsync()
        {
            return Task.Run(() =>
            {
                if (CheckNeedUpdateAchvements())
                {
                    Response<List<Achievement>> response = remoteRepository.GetMyAchievements();

                    // This is the only place the synchronized flag can become true, and that flag
                    // gates reuse of the badge and skin lists.
                    this.syncronized = response.ServerEnabled;

                    if (response.IsSuccess)
                    {
                        this.localRepository.InsertOrReplaceAll(response.Data);
                        // hasNew is cleared only on success, so a failed refresh is retried on the
                        // next call.
                        this.hasNew = false;
                    }
                }
                
                // The local store is returned whether or not the refresh ran or succeeded.
                return this.localRepository.GetAll<Achievement>();
            });
        }

        public Task<List<Achievement>> GetAchievementsAsync(User user)
        {
            return Task.Run(() =>
            {
                // Another user's achievements are neither cached nor stored locally.
                Response<List<Achievement>> response = remoteRepository.GetUserAchievements(user.Id);

                return response.IsSuccess
                    ? response.Data
                    : new List<Achievement>();
            });
        }

        public Task<List<Achievement>> GetNewAchievementsAsync()
        {
            return Task.Run(() =>
            {
                Response<List<Achievement>> response = this.remoteRepository.GetNewAchievements();
                List<Achievement> list =  response.IsSuccess
                    ? response.Data
                    : new List<Achievement>();
                if (list.Count > 0)
                {
                    // Marks the data stale so the next achievement, badge and skin calls go back
                    // to the server.
                    hasNew = true;
                }
                
                foreach (Achievement achievement in list)
                {
                    // Every fetched achievement is consumed, including those the filter below
                    // leaves out.
                    remoteRepository.ConsumeAchievement(achievement);
                }

                return list.Where(a => a.IsNew && a.IsAchived).ToList();
            });
        }

        public void SetBageId(int id)
        {
            userService.GetMyData().BadgeId = id;
            // The call is not awaited, so the local value changes immediately and a failed remote
            // update goes unobserved here.
            Task.Run(() => remoteRepository.UpdateBage(id));
        }

        public void SetSkinId(int id)
        {
            userService.GetMyData().SkinId = id;
            Task.Run(() => remoteRepository.UpdateSkin(id));
        }

        private bool CheckNeedUpdateAchvements()
        {
            return !syncronized || hasNew;
        }

        private void OnLoginStateChanged(object sender, bool isLoggedIn)
        {
            this.syncronized = false;
            skins = null;
            bages = null;

            if (!isLoggedIn)
            {
                // Only achievements are dropped on logout; stored badges and skins remain in the
                // local store.
                localRepository.Drop<Achievement>();
            }
        }
    }

    public interface IThemeRepository
    {
        bool Syncronized { get; }
        List<Achievement> GetCachedAchievements();
        UserBadge GetMyBadgeCached();
        UserSkin GetMySkinCached();

        Task<List<UserBadge>> GetBagesAsync();
        Task<List<UserSkin>> GetSkinsAsync();
        Task<UserBadge> GetMyBageAsync(MyUserData user = null);
        Task<UserSkin> GetMySkinAsync(MyUserData user = null);
        Task<List<Achievement>> GetMyActualAchieventsAsync();
        Task<List<Achievement>> GetAchievementsAsync(User user);
        Task<List<Achievement>> GetNewAchievementsAsync();
        void SetBageId(int id);
        void SetSkinId(int id);
    }
}
