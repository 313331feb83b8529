/*
 * Extends ISocialAuth with an asynchronous friend-invite call that takes a user id.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace EvdaLor.Utils
{
	interface IBelmeMexSdk : ISocialAuth
	{
		Task InviteFriends(int vkuserId);
	}
}
