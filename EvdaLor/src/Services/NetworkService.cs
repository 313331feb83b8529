/*
 * Wraps the Thrift server API for the app. It signs the user in with a sayHello call, keeps the
 * resulting session id, user id and access token, and runs Thrift requests through one cached
 * client under a shared lock. Public entry points take apiLocker and hand off to SendRequestImpl,
 * which checks the API-version flag, the network state, the session and the authorization, signs
 * in again when there is no session, and maps failures to APIResponse values. Known API errors are
 * broadcast through MessagingCenter, and an incorrect-version error blocks further Thrift calls. A
 * resume after more than five minutes of suspension triggers a fresh sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;
using Newtonsoft.Json;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Xamarin.Forms;

namespace EvdaLor.Services
{
    class NetworkService : INetworkService
    {
        private readonly ILocalRepository localRepository;
        private readonly INetworkConnectionManager connectionManager;
        private readonly IAppsFlyer appsFlyer;
        /// <summary>
        /// Session id from the last successful sayHello, also sent as the access-token header on
        /// the Thrift transport. A null or blank value makes the next request sign in first.
        /// </summary>
        private string sessionId;
        /// <summary>
        /// Credentials for the next sayHello. A null value is replaced by anonymous credentials at
        /// sign-in, and it is set to null after API errors or a failed sayHello.
        /// </summary>
        private UserLoginInformation login;
        /// <summary>
        /// Profile from the last successful sayHello, which lets SayHello skip the server when
        /// asked for the same user id.
        /// </summary>
        private MyUserData lastUserData;

        /// <summary>
        /// Serializes Thrift calls and every change to the session state, because a single client
        /// and transport are reused across calls.
        /// </summary>
        private readonly object apiLocker = new object();
        private readonly TimeMeasurer requestMeasurer = new TimeMeasurer("NetworkRequests");

        /// <summary>
        /// At MinValue, any resume counts as a long absence and triggers a new sign-in.
        /// </summary>
        private DateTime suspendTime = DateTime.MinValue;
        private DateTime lastTimeout = DateTime.MinValue;
        /// <summary>
        /// Stays -1 until the first successful sayHello; it is passed to authorized request
        /// delegates.
        /// </summary>
        private int userId = -1;

        public NetworkService(ILocalRepository localRepository,
                              INetworkConnectionManager connectionManager,
                              IAppsFlyer appsFlyer)
        {
            this.localRepository = localRepository;
            this.connectionManager = connectionManager;
            this.appsFlyer = appsFlyer;
            // Loads the static apiInfo from storage so the static URL helpers work before the
            // first sign-in.
            apiInfo = localRepository.GetApiInfo();
            // Restores the stored user's auth type and access token, so the first request can sign
            // in with a token.
            this.login = UserLoginInformation.Restore(localRepository.GetUserData());
            MessagingCenter.Subscribe<App>(this, "AppSuspended", OnSuspend);
            MessagingCenter.Subscribe<App>(this, "AppResumed", OnResume);
           
        }

        /// <summary>
        /// Static so the static URL helpers can read it; it is replaced whenever sayHello returns
        /// different settings.
        /// </summary>
        private static ApiInfo apiInfo;
        private static string notificationToken;
        /// <summary>
        /// Set when the token changes and after each successful sayHello; cleared once the server
        /// accepts the push subscription update.
        /// </summary>
        private static bool needSendNotificationToken;

        public static string NotificationToken
        {
            get
            {
                return notificationToken;
            }

            set
            {
                // Assigning the same value again does not schedule another send.
                if (notificationToken == value) return;
                notificationToken = value;
                needSendNotificationToken = true;
            }
        }

        public static string GetProtectedResourceUrl(string url)
        {
            return apiInfo.ProtectedBaseUrl + url;
        }

        public static string GetSharedResourceUrl(string url)
        {
            if(String.IsNullOrWhiteSpace(url))
                return null;
            if (url.Contains("http://"))
                return url;
            if (url.Contains("https://"))
                return url;
            return apiInfo.SharedBaseUrl + url;
        }

        /// <summary>
        /// True only between a successful sayHello and the next sign-in attempt, a logout, a failed
        /// sayHello or a 403 on a byte download.
        /// </summary>
        public bool Authorized { get; private set; }

        public NetworkState NetworkState
        {
            get { return connectionManager.CurrentState; }
        }

        public Response<MyUserData> SayHello(MyUserData user)
        {
            lock (apiLocker)
            {
                // Before any sign-in, lastUserData is null, the lifted comparison is false, and
                // the server is asked.
                if (user.Id == lastUserData?.Id)
                    return Response.Success(lastUserData);
                return SayHelloImpl(UserLoginInformation.Restore(user));
            }
        }

        public Response<MyUserData> Login(string email, string password)
        {
            lock (apiLocker)
            {
                return SayHelloImpl(UserLoginInformation.LoginEmail(email, password));
            }
        }

        public Response<MyUserData> LoginByReceipt(ReceiptRequest receiptRequest)
        {
            lock (apiLocker)
            {
                return SayHelloImpl(UserLoginInformation.LoginReceipt(receiptRequest));
            }
        }

        public Response<MyUserData> Login(string socialId, string socialToken, AuthType authType)
        {
            lock (apiLocker)
            {
                return SayHelloImpl(UserLoginInformation.LoginSocial(socialId, socialToken, authType));
            };
        }

        public Response<MyUserData> Register(string email, string password, DateTime birthDate)
        {
            lock (apiLocker)
            {
                // Example: 5 March 1990 becomes "1990-03-05". DateTime.MinValue means no date was
                // given and is sent as an empty string.
                var bday = birthDate.ToString("yyyy-MM-dd");

                if (birthDate == DateTime.MinValue)
                {
                    bday = string.Empty;
                }
                return RegisterImpl(email, password, bday);
            }
        }

        public Response<MyUserData> RegisterAnonymus()
        {
            lock (apiLocker)
            {
                // After an incorrect-version error, every call here stops without reaching the
                // server.
                if (apiMismatch)
                    return Response.Error<MyUserData>();
                try
                {
                    var client = this.GetThriftClient(-1);
                    // Sends the current session id, which may still be null before any sign-in.
                    var response = client.registerAnonymous(sessionId,new RegisterAnonymousRequest(GetClientDetails(),GetDeviceDetails()){MetricsData = GetMetricsData()});
                    var content = response.Profile.Convert();
                    content.AccessToken = response.AccessToken.Token;
                    // Signs in with the new anonymous profile's access token, which sets the
                    // session, the user id and Authorized.
                    return SayHelloImpl(UserLoginInformation.Restore(content));
                }
                catch (APIException ex)
                {
                    // With login cleared, the next sign-in is anonymous.
                    login = null;
                    Logger.Error(string.Format("API Exception type={0}; msg={1}", ex.Error, ex.Message), "RegisterAnonymus");
                    // Errors that were already broadcast return no message; the others carry the
                    // server's error text.
                    return HandleApiExeption(ex)
                        ? Response.Error<MyUserData>()
                        : Response.Error<MyUserData>(ex.ErrorMessage());
                }
                catch (Exception ex)
                {
                    // Transport and parsing failures are reported as a timeout.
                    lastTimeout = DateTime.Now;
                    Logger.Error(String.Format("Http exception or pasing error: {0}", ex),"RegisterAnonymus");
                    return Response.Timeout<MyUserData>();
                }
            }
        }

        public void Logout()
        {
            // With sessionId cleared, the next request signs in again; with login null as well,
            // that sign-in is anonymous.
            lock (apiLocker)
            {
                login = null;
                Authorized = false;
                sessionId = null;
                lastTimeout = DateTime.MinValue;
                lastUserData = null;
            }
        }

        /// <summary>
        /// Runs without the authorization check, but it still needs a session. The lambda reads
        /// sessionId when it runs, so it sees a session created by a sign-in inside
        /// SendRequestImpl.
        /// </summary>
        public APIResponse<T> SendRequest<T>(ApiAnonimysDelegate<T> request,[System.Runtime.CompilerServices.CallerMemberName]string callerMember = null,int timeout=30000)
        {
            lock (apiLocker)
            {
                Logger.Info(callerMember, "SendRequest");
                // The measurement logs the elapsed time when the using block disposes it.
                using (requestMeasurer.Measure().DoOnComplete(u => Logger.Debug(String.Format("Complete: {0}; time={1}", callerMember, u.ElpsedTime), "SendRequest")))
                    return SendRequestImpl(api => request(api, sessionId), false, timeout);
            }
        }

        public APIResponse<T> SendRequest<T>(ApiAuthorizedDelegate<T> request,[System.Runtime.CompilerServices.CallerMemberName]string callerMember = null, bool needAuth = true, int timeout = 30000)
        {
            lock (apiLocker)
            {
                Logger.Info(callerMember, "SendRequest");
                using (requestMeasurer.Measure().DoOnComplete(u => Logger.Debug(String.Format("Complete: {0}; time={1}", callerMember, u.ElpsedTime), "SendRequest")))
                    return SendRequestImpl(api => request(api, sessionId, userId), needAuth, timeout);
            }
        }
 

        /// <summary>
        /// For calls with no result; success is reported as the value true.
        /// </summary>
        public APIResponse<bool> SendRequest(ApiAuthorizedDelegate request,[System.Runtime.CompilerServices.CallerMemberName]string callerMember = null, bool needAuth=true, int timeout=30000)
        {
            lock (apiLocker)
            {
                Logger.Info(callerMember, "SendRequest");
                using(requestMeasurer.Measure().DoOnComplete(u=>Logger.Debug(String.Format("Complete: {0}; time={1}",callerMember, u.ElpsedTime),"SendRequest")))
                    return SendRequestImpl(api =>
                    {
                        request(api, sessionId, userId);
                        return true;
                    },needAuth,timeout);
            }
        }

        /// <summary>
        /// Runs outside apiLocker except for the sign-in, so it reads login and Authorized without
        /// holding the lock.
        /// </summary>
        public async Task<byte[]> GetByteArrayAsync(string url)
        {
            // Reads login before signing in, so a null login fails at once instead of signing in
            // anonymously.
            if (login == null)
                throw new UnauthorizedAccessException();

            // Signs in on a background thread under the lock when not authorized; a failed sign-in
            // throws.
            if (!Authorized && !await Task.Run(() =>
                {
                    lock (apiLocker)
                    {
                        return SayHelloImpl(login).IsSuccess;
                    }
                }))
                throw new UnauthorizedAccessException();
            // When disconnected, it waits five seconds and then reports a timeout instead of
            // trying the request.
            if (NetworkState == NetworkState.Disconnected)
            {
                await Task.Delay(5000);
                throw new TimeoutException();
            }
            // Uses a new HttpClient with a 90-second timeout for each download, separate from the
            // Thrift transport.
            using (var client = new System.Net.Http.HttpClient{Timeout = TimeSpan.FromMilliseconds(90000)})
            {
                // Downloads send the login's access token, not the session id that Thrift calls
                // use.
                client.DefaultRequestHeaders.Add("X-BC-ACCESS-TOKEN", login?.AccessToken);
                using (var response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    // A 403 clears Authorized so the next call signs in again, and the body is
                    // still read and returned; any other failure, or a missing body, throws.
                    if (!response.IsSuccessStatusCode && response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        Authorized = false;
                    }else if (!response.IsSuccessStatusCode || response.Content == null)
                    {
                        throw new System.Net.Http.HttpRequestException(response.ReasonPhrase);
                    }
                    return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }
            }
        }

        #region IMPLEMENTATION
        /// <summary>
        /// The order of checks matters: version flag, network, session (signing in if needed),
        /// authorization, push subscription, then the request itself.
        /// </summary>
        private APIResponse<T> SendRequestImpl<T>(Func<API.ServerApi.Iface, T> request, bool needAuth, int timeout, bool skipSubscription = false)
        {
            try
            {
                // A version mismatch is reported as a timeout.
                if (apiMismatch)
                    return APIResponse<T>.Timeout();
                if (NetworkState == NetworkState.Disconnected)
                {
                    Logger.Debug("No network","SendRequestImpl");
                    return APIResponse<T>.NoInternet();
                }

                // With no session it signs in with the current login, which becomes anonymous when
                // login is null.
                if (String.IsNullOrWhiteSpace(sessionId) && !SayHelloImpl(login).IsSuccess)
                {
                    Logger.Error("No session id or say hello failed","SendRequestImpl");
                    return APIResponse<T>.Timeout();
                }

                // The authorization check comes after the sign-in, so an anonymous sign-in still
                // fails requests that need authorization.
                if (needAuth && !Authorized)
                {
                    Logger.Error("User not authorized","SendRequestImpl");
                    return APIResponse<T>.ServerError(new APIException { Error = API.Error.UNAUTHORISED },false);
                }
                // UpdateSubscriptionIfNeeded calls this method itself with skipSubscription true,
                // which stops the recursion.
                if (!skipSubscription)
                    UpdateSubscriptionIfNeeded();


                // The client is fetched after any sign-in, so it is built for the current session
                // id.
                return APIResponse<T>.Success(request(GetThriftClient(timeout)));
            }
            catch (APIException ex)
            {
                Logger.Error(string.Format("API Exception type={0}; msg={1}",ex.Error,ex.Message),"SendRequestImpl");
                MessagingCenter.Send("NeedSendLog", "NeedSendLog");
                return APIResponse<T>.ServerError(ex, HandleApiExeption(ex));
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("Http exception or pasing error: {0}", ex), "SendRequestImpl");
                MessagingCenter.Send("NeedSendLog", "NeedSendLog");
                // Any non-API failure becomes a Timeout response.
                lastTimeout = DateTime.Now;
                return APIResponse<T>.Timeout();
            }
            finally
            {
                Logger.Debug(requestMeasurer.ToString(), "SendRequestImpl");
            }
        }

        /// <summary>
        /// Every caller in this class holds apiLocker when it calls this, and the method changes
        /// login, Authorized, the session and the cached client.
        /// </summary>
        private Response<MyUserData> SayHelloImpl(UserLoginInformation loginInformation,bool isFirstTime = true)
        {
            if (apiMismatch)
                return Response.Error<MyUserData>();
            // Authorized stays false for the whole attempt and becomes true only in
            // ProcessSayHelloResponse.
            Authorized = false;
            login = loginInformation ?? UserLoginInformation.Anonymus();
            Logger.Info(String.Format("begin sayHello. type={0}", login.Type),"SayHelloImpl");
            try
            {
                SayHelloResponse promocode;
                using (requestMeasurer.Measure().DoOnComplete(u => Logger.Debug(String.Format("Complete: SayHelloImpl; time={0}", u.ElpsedTime), "SayHelloImpl")))
                    promocode = GetThriftClient(-1).sayHello(login.ToRequest(GetDeviceDetails(), GetClientDetails(), GetMetricsData()));
                return ProcessSayHelloResponse(promocode);
            }
            catch (APIException ex)
            {
                Logger.Error(string.Format("API Exception type={0}; msg={1}",ex.Error,ex.Message),"SayHelloImpl");
                login = null;
                return HandleApiExeption(ex)
                    ? Response.Error<MyUserData>()
                    : Response.Error<MyUserData>(ex.ErrorMessage());
            }
            catch (Exception ex)
            {
                // Retries once on transport or parsing failures. Example: the first call throws an
                // I/O error, the retry runs with isFirstTime false, and if that also throws the
                // result is Timeout.
                if (isFirstTime)
                    return SayHelloImpl(loginInformation, false);
                lastTimeout = DateTime.Now;

                Logger.Error(String.Format("Http exception or pasing error: {0}", ex),"SayHelloImpl");
                return Response.Timeout<MyUserData>();
            }
            finally
            {
                // Runs after each attempt, so a retried sign-in requests a log send twice.
                MessagingCenter.Send("NeedSendLog", "NeedSendLog");
            }
        }

        private Response<MyUserData> RegisterImpl(string email, string password, String birthDate)
        {
            if (apiMismatch)
                return Response.Error<MyUserData>();
            try
            {
                var client = GetThriftClient(-1);
                var response = client.registerMe(this.sessionId,new RegisterMeRequest(email, password, birthDate){MetricsData = GetMetricsData()});
                // After a successful registration it signs in with the same email and password;
                // otherwise it returns the server's error text.
                return response.Success ? SayHelloImpl(UserLoginInformation.LoginEmail(email, password)) : Response.Error<MyUserData>(response.Error.ErrorMessage());
            }
            catch (APIException ex)
            {
                login = null;
                Logger.Error(string.Format("API Exception type={0}; msg={1}", ex.Error, ex.Message), "RegisterImpl");
                return HandleApiExeption(ex)
                    ? Response.Error<MyUserData>()
                    : Response.Error<MyUserData>(ex.ErrorMessage());
            }
            catch (Exception ex)
            {
                lastTimeout = DateTime.Now;
                Logger.Error(String.Format("Http exception or pasing error: {0}", ex), "RegisterImpl");
                return Response.Timeout<MyUserData>();
            }
        }

        private Response<MyUserData> ProcessSayHelloResponse(SayHelloResponse response)
        {
            // Any failure clears login, the authorization and the cached profile.
            if (!response.Success)
            {
                login = null;
                Authorized = false;
                lastUserData = null;
                Logger.Info(String.Format("sayHello failed: {0}", response.Error), "ProcessSayHelloResponse");

                // Token errors are broadcast and returned without a message; other errors carry
                // their error text.
                if (response.Error == SayHelloError.ACCESS_TOKEN_REPLACED)
                {
                    MessagingCenter.Send<INetworkService>(this, "InvalidAccessTokenDeviceLimit");
                    return Response.Error<MyUserData>();
                }
                if (response.Error == SayHelloError.ACCESS_TOKEN_INVALID)
                {
                    MessagingCenter.Send<INetworkService>(this, "InvalidAccessToken");
                    return Response.Error<MyUserData>();
                }
                return Response.Error<MyUserData>(response.Error.ErrorMessage());
            }

            var remote = response.Profile.Convert();
            remote.AccessToken = response.AccessToken?.Token;
            // With the token stored in login, later sign-ins use the ACCESS_TOKEN request type.
            login.AccessToken = response.AccessToken?.Token;
            // A new session id makes GetThriftClient build a new client on the next call.
            sessionId = response.SessionId;
            userId = remote.Id;
            Authorized = true;
            var settings = response.Settings.Convert();
            // The settings are written to storage only when they differ from the current ones.
            if (!Equals(apiInfo, settings))
            {
                apiInfo = settings;
                localRepository.UpdateApiInfo(settings);
            }
            
            Logger.Info("sayHello success.","ProcessSayHelloResponse");
            // Forces a push subscription update after each sign-in, even if the token did not
            // change.
            needSendNotificationToken = true;
            // The session is already set here, so the inner SendRequestImpl does not sign in
            // again.
            UpdateSubscriptionIfNeeded();
            if (response.NotViewedSupportMessages > 0)
            {
                MessagingCenter.Send<INetworkService>(this, "HasNewSupprotMessages");
            }
            lastUserData = remote;
            return Response.Success(remote);
        }

        private string GetMetricsData()
        {
            try
            {
                // Any failure gives an empty string, and the sign-in goes on without metrics.
                return appsFlyer.GetMetrics().ToJson();
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        private void UpdateSubscriptionIfNeeded()
        {
            // A blank token counts as no token, so nothing is sent.
            var notificationToken = String.IsNullOrWhiteSpace(NotificationToken) ? null : NotificationToken;

            if (!needSendNotificationToken || notificationToken==null)
                return;

            // Enabled only when the login holds an access token.
            var subscription = new UpdatePushSubscriptionRequest { IsEnabled = login?.AccessToken != null, RegistrationToken = notificationToken };
             // If the update fails, the flag stays set and the update is tried again before the
             // next request.
             needSendNotificationToken = !SendRequestImpl(api =>
            {
                api.updatePushSubscription(sessionId, subscription);
                return true;
            }, false, 30000, true).IsSuccess;
            
        }

        private void OnSuspend(App app)
        {
            // Runs on a background task because taking the lock can wait for a request that is
            // still running.
            Task.Run(() =>
            {
                lock (apiLocker)
                {
                    suspendTime = DateTime.Now;
                }
            });
        }

        private void OnResume(App app)
        {
            Task.Run(() =>
            {
                lock (apiLocker)
                {
                    // Example: after 360 seconds suspended, 360 > 300, so it signs in again with
                    // the current login.
                    if ((DateTime.Now - suspendTime) > TimeSpan.FromSeconds(300))
                    {
                        SayHelloImpl(login);
                    }
                }
            });
        }

        /// <summary>
        /// The transport and client are cached together with the session id they were built for.
        /// </summary>
        private THttpClient transport;
        private API.ServerApi.Iface lastClient;
        private string lastSessionsId;

        private API.ServerApi.Iface GetThriftClient(int timeout)
        {
            // The client is rebuilt when the session changes or none exists yet, and the old
            // client is disposed first.
            if (lastSessionsId != sessionId || lastClient == null)
            {
                ((IDisposable)lastClient)?.Dispose();
                lastSessionsId = sessionId;
            
                // The session id travels in the access-token header on every Thrift call.
                var headers = new List<System.Collections.Generic.KeyValuePair<string, string>>
                {
                    new System.Collections.Generic.KeyValuePair<string, string>
                        ("X-BC-ACCESS-TOKEN", sessionId)
                };

                transport = new THttpClient(Const.Config.ApiPath,90000, headers);
                lastClient = new API.ServerApi.Client(new TJSONProtocol(transport));
            }
            // The timeout is set on every call, so the cached transport takes each caller's value:
            // 30000 by default for requests and -1 for sign-in and registration.
            transport.SetCustomTimeout(timeout);
            return lastClient;


        }

        /// <summary>
        /// Set only by an INCORRECT_API_VERSION error and never reset here, so the block lasts for
        /// the life of this instance.
        /// </summary>
        private bool apiMismatch;

        /// <summary>
        /// Returns true when the error was recognized and broadcast, which tells callers to leave
        /// out the error text; other errors return false.
        /// </summary>
        private bool HandleApiExeption(APIException ae)
        {
            Logger.Error(string.Format("API Exception type={0}; msg={1}", ae.Error, ae.Message), "HandleApiExeption");

            if(ae.Error == API.Error.PASSWORD_HAS_BEEN_CHANGED)
                MessagingCenter.Send<INetworkService>(this, "InvalidAccessTokenPasswordChanged");

            else if (ae.Error == API.Error.DEVICE_HAS_BEEN_DETACHED)
                MessagingCenter.Send<INetworkService>(this, "InvalidAccessTokenDeviceDetached");

            else if (ae.Error == API.Error.ACCESS_TOKEN_INVALID)
                MessagingCenter.Send<INetworkService>(this, "InvalidAccessToken");
            else if (ae.Error == API.Error.INCORRECT_API_VERSION)
            {
                apiMismatch = true;
                MessagingCenter.Send<INetworkService>(this, "IncorrectApiVersion");
            }
            else
                return false;
            return true;
        }

        private static DeviceDetails GetDeviceDetails()
        {
            return App.DeviceInfo.Convert();
        }

        private static ClientDetails GetClientDetails()
        {
            return new ClientDetails{ApiVersion = 2};
        }

        #endregion

        /// <summary>
        /// Holds the credentials for one sign-in method; the factories set only the fields that
        /// method needs.
        /// </summary>
        private class UserLoginInformation
        {
            public static UserLoginInformation Restore(MyUserData user)
            {
                // Keeps only the auth type and the token, so the restored login signs in by token.
                return new UserLoginInformation{Type = user.AuthType, AccessToken = user.AccessToken};
            }
            
            public static UserLoginInformation Anonymus()
            {
                return new UserLoginInformation { Type = AuthType.None };
            }

            public static UserLoginInformation LoginSocial(string socialUserId, string socialAccessToken, AuthType type)
            {
                return new UserLoginInformation { SocialUserId = socialUserId, SocialAccessToken = socialAccessToken, Type = type };
            }

            public static UserLoginInformation LoginEmail(string email,string password)
            {
                return new UserLoginInformation { Email = email, Password = password, Type = AuthType.Email};
            }

            public static UserLoginInformation LoginReceipt(ReceiptRequest receiptRequest)
            {
                // A receipt login uses type None; ToRequest picks the receipt request type from
                // the Receipt field.
                return new UserLoginInformation { Type = AuthType.None, Receipt = receiptRequest.Receipt};
            }

            private UserLoginInformation()
            {
            }

            public AuthType Type { get; private set; }
            public string AccessToken { get; set; }

            public string Email { get; private set; }

            public string Password { get; private set; }

            public string SocialUserId { get; private set; }

            public string SocialAccessToken { get; private set; }
            
            public string Receipt { get; private set; }
            

            /// <summary>
            /// Priority: access token, then receipt, then email, then any other type except None as
            /// a social login, otherwise anonymous. Example: after an email sign-in stores a token,
            /// the next request uses ACCESS_TOKEN.
            /// </summary>
            public SayHelloRequest ToRequest(DeviceDetails deviceDetails,ClientDetails clientDetails, string metricsData)
            {
                var req = SayHelloRequestType.ANONYMOUS;
                if (!String.IsNullOrWhiteSpace(AccessToken))
                {
                    req = SayHelloRequestType.ACCESS_TOKEN;
                }
                else if (!String.IsNullOrEmpty(Receipt))
                {
                    req = SayHelloRequestType.APPLE_RECEIPT;
                }
                else if (Type == AuthType.Email)
                {
                    req = SayHelloRequestType.SIGN_IN_EMAIL;
                }
                else if (Type != AuthType.None)
                {
                    req = SayHelloRequestType.SOCIAL_NETWORK;
                }

                var request = new SayHelloRequest(req, clientDetails,deviceDetails){AccessToken = AccessToken,
                                                                                    Email = Email,
                                                                                    Password = Password,
                                                                                    NetworkUserId = SocialUserId,
                                                                                    NetworkAccessToken = SocialAccessToken,
                                                                                    AppleReceipt = Receipt,
                                                                                    MetricsData = metricsData};
                // If Type.Convert throws, the request is sent without a SocialNetwork value.
                try
                {
                    request.SocialNetwork = Type.Convert();
                }
                catch (Exception)
                {
                }
                return request;
            }
        }
    }
}
