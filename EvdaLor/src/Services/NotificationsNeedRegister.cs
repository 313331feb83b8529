/*
 * Payload type for the "NotificationRegister" message, holding one register flag.
 */
namespace EvdaLor.Services
{
	public class NotificationsNeedRegister
	{
		public bool NeedRegister { get; set; }

		public NotificationsNeedRegister(bool needRegister)
		{
			this.NeedRegister = needRegister;
		}
	}
}
