/*
 * Contract that sends a log text with a title to an address.
 */
namespace EvdaLor.Utils
{
	interface IMailSender
	{
		void SendLog(string aderess, string title, string log);
	}
}
