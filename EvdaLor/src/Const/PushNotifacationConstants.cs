/*
 * Keys and type values read from push notification payloads, plus a one-day delay in seconds for
 * register messages; the class is internal to its assembly.
 */
namespace EvdaLor.Const
{
	class PushNotifacationConstants
	{
		public const string MessageType = "messageType";
		public const string MessageBody = "body";
		public const string MessageTitle = "title";

		public const string TypeNeedRegister = "register";
		public const string TypeNewSingle = "newSingle";

		public const string NewSingleSingleId = "localizedSingleId";
		public const string NewSingleSeriesId = "localizedSeriesId";

		public const int RegisterMessageDelaySec = 24 * 60 * 60;
	}
}
