/*
 * Gathers what a reader screen needs after a single: the next episode in the series, suggested
 * singles, the series itself, and the latest main-story release date. These are passed to a
 * callback. The next and suggested singles are registered with the purchase facade for price
 * updates. Notification on/off calls are forwarded to NewsNotificationService.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Services.Purchses;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Services
{
	internal class ReaderPromotionService
	{
		private readonly IContentService contentService;
		private readonly NewsNotificationService newsNotificationService;
		private readonly PurchaseFacadeService purchaseFacadeService;

		public ReaderPromotionService(IContentService contentService, NewsNotificationService newsNotificationService, PurchaseFacadeService purchaseFacadeService)
		{
			this.contentService = contentService;
			this.newsNotificationService = newsNotificationService;
			this.purchaseFacadeService = purchaseFacadeService;
		}

		/// <summary>
		/// async void: the callback runs once after all loads finish, and exceptions are not
		/// returned to the caller.
		/// </summary>
		public async void BeginLoadPromotion(int singleId, int seriesId, PromotionLoadedCallback callback)
		{
			var singlesResponse = await contentService.GetSinglesAsync(seriesId);

			var allSinglesInSeries = singlesResponse.Data;
			Series currentSeries = await Task.Run(() => contentService.GetSeries(seriesId, true));
			Single currentSingle = await Task.Run(() => contentService.GetSingle(singleId));

			Single nextSingle = null;
			var seriesNumberForCurrentSingle = currentSingle.GetInSeriesNumber(seriesId);
			// int.MinValue is treated as "no number in this series", so no next episode is looked
			// up and nextSingle stays null.
			if (seriesNumberForCurrentSingle != int.MinValue)
			{
				// For example, number 4 looks for the single numbered 5 in this series; if there
				// is none, nextSingle stays null.
				int nextEpisodeNumber = seriesNumberForCurrentSingle + 1;
				nextSingle = allSinglesInSeries.FirstOrDefault(s => s.GetInSeriesNumber(seriesId) == nextEpisodeNumber);
			}

			if (nextSingle != null)
			{
				this.purchaseFacadeService.RegisterSingleToUpdatePrice(nextSingle);
			}

			var relatedSingles = await GetRelatedSingles(seriesId, currentSingle, allSinglesInSeries);
			foreach (var single in relatedSingles)
			{
				this.purchaseFacadeService.RegisterSingleToUpdatePrice(single);
			}

			// A series with no non-foliant main story episode yields the default date.
			var lastStoryReleaseDate = allSinglesInSeries.Where(s => !s.IsFoliant && s.GetEpisodeType(seriesId) == EpisodeType.MainStory).Select(s => s.ReleaseDate).DefaultIfEmpty().Max();

			callback(nextSingle, currentSeries, relatedSingles, lastStoryReleaseDate);
		}

		public bool GetIsNotificationActive(int seriesId)
		{
			return newsNotificationService.IsNeedNotification(seriesId);
		}

		public void SetIsNotificationActive(int seriesId, bool value)
		{
			newsNotificationService.SetNeedNotify(seriesId, value);
		}

		/// <summary>
		/// Takes one single from each other series: the one released closest in time to the current
		/// single that is unpurchased or unread. If fewer than three result, unread singles from
		/// this series, excluding the current one, are added. If there are still fewer than three,
		/// every single is returned instead, for example when there are two other-series picks and
		/// nothing unread here.
		/// </summary>
		private async Task<System.Collections.Generic.List<Single>> GetRelatedSingles(int seriesId, Single currentSingle, System.Collections.Generic.IEnumerable<Single> singlesInThisSeries)
		{
			var allSingles = await this.contentService.GetAllSingles(true);

			var suggestions = allSingles.GroupBy(s => s.DefaultSeriesId).Where(g => g.Key != seriesId)
				.Select(g => g.OrderBy(s => Math.Abs((s.ReleaseDate - currentSingle.ReleaseDate).TotalHours)).FirstOrDefault(s => s.PurchasedSingle == null || !s.PurchasedSingle.ReadingState.IsRead))
				.Where(s => s != null).ToList();

			if (suggestions.Count < 3)
			{
				suggestions.AddRange(singlesInThisSeries.Where(s => s.Id != currentSingle.Id && (s.PurchasedSingle == null || !s.PurchasedSingle.ReadingState.IsRead)));
			}
			if (suggestions.Count < 3)
			{
				return allSingles;
			}
			return suggestions;
		}
	}
}
