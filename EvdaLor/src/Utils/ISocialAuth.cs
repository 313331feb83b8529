/*
 * Contract for an asynchronous social login and a forced logout.
 */
using System.Threading.Tasks;

namespace EvdaLor.Utils
{
	interface ISocialAuth
	{
		Task<SocialLoginResponse> LoginAsync();

		void ForceLogout();
	}
}
