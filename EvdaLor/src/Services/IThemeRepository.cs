/*
 * Contract for badges, skins and achievements. The synchronous getters return cached values, the
 * async getters fetch lists and the current user's selections, and the setters pick a badge or
 * skin by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
	interface IThemeRepository
	{
		List<Achievement> GetCachedAchievements();
		UserBadge GetMyBadgeCached();
		UserSkin GetMySkinCached();
		bool Syncronized { get; }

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
