/*
 * Image cache settings: entries are kept for ten days and the retry count is zero.
 */
using System;

namespace EvdaLor.Const
{
	public static class ImageCaching
	{
		public static readonly TimeSpan ImageCacheDuration = TimeSpan.FromDays (10);
		public static readonly int ImageRetryCount = 0;
		public static readonly int ImageRetryDelay = 5000;
	}
}
