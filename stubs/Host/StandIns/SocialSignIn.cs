// Stands in for the VK ("BelmeMex") and Facebook sign-ins of the Android head (004's BelmemexSdk and
// FacebookSdkImpl), which log in inside Android's Java runtime. They hand back the id and token that the
// setting names (EVDALOR_VK_LOGIN / EVDALOR_FB_LOGIN, or a test's own, as "id:token"); without one the
// sign-in is cancelled, as when the user closes the SDK's window.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.Utils;

namespace EvdaLor.Host.StandIns
{
    internal abstract class SocialSignIn : ISocialAuth
    {
        private readonly Func<string> login;

        protected SocialSignIn(Func<string> login)
        {
            this.login = login;
        }

        /// <summary>How many times the app ended the network's session (ForceLogout).</summary>
        public int ForcedLogouts { get; private set; }

        public Task<SocialLoginResponse> LoginAsync()
        {
            var value = login();
            var colon = value?.IndexOf(':') ?? -1;
            if (colon <= 0 || colon == value.Length - 1)
                return Task.FromResult(SocialLoginResponse.Failed());
            return Task.FromResult(SocialLoginResponse.Success(value.Substring(colon + 1), value.Substring(0, colon)));
        }

        public void ForceLogout() => ForcedLogouts++;
    }

    internal sealed class VkSignIn : SocialSignIn, IBelmeMexSdk
    {
        public VkSignIn(Func<string> login) : base(login)
        {
        }

        /// <summary>The VK users the app invited (InviteFriends sends a VK app request).</summary>
        public List<int> Invited { get; } = new List<int>();

        public Task InviteFriends(int vkuserId)
        {
            Invited.Add(vkuserId);
            return Task.CompletedTask;
        }
    }

    internal sealed class FacebookSignIn : SocialSignIn, IFacebookSdk
    {
        public FacebookSignIn(Func<string> login) : base(login)
        {
        }
    }
}
