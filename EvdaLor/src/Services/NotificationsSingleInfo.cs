/*
 * Payload for the "NotificationSingle" message, naming the series and the new single to announce.
 */
namespace EvdaLor.Services
{
	public class NotificationsSingleInfo
	{
		public int SeriesId { get; private set; }

		public int SingleId { get; private set; }

		public NotificationsSingleInfo(int seriesId, int singleId)
		{
			this.SeriesId = seriesId;
			this.SingleId = singleId;
		}
	}
}
