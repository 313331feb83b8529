/*
 * Immutable result of a social sign-in, built only through Success or Failed because the
 * constructor is private; a failure carries a null AccessToken and UserId.
 */
namespace EvdaLor.Utils
{
    public class SocialLoginResponse
    {
        public static SocialLoginResponse Failed()
        {
            return new SocialLoginResponse(false, null, null);
        }

        /// <summary>
        /// Does not check its arguments, so IsSuccess is true even for null values.
        /// </summary>
        public static SocialLoginResponse Success(string accessToken, string userId) 
        {
            return new SocialLoginResponse(true, accessToken, userId);
        }

        private SocialLoginResponse(bool isSuccess, string accessToken, string userId)
        {
            this.IsSuccess = isSuccess;
            this.AccessToken = accessToken;
            this.UserId = userId;
        }

        public bool IsSuccess { get; }

        public string AccessToken { get; }

        public string UserId { get; }
    }
}
