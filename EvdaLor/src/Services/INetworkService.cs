/*
 * Declares the client's gateway to the server API: auth status and network state, login and
 * registration variants that return MyUserData responses, logout, and SendRequest overloads that
 * run a caller-supplied delegate against an API client with session data. A byte-array download by
 * URL is also declared.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
    /// <summary>
    /// Anonymous requests get the API client and a session id, and the covariant out T lets a
    /// delegate with a more derived result fit.
    /// </summary>
    public delegate T ApiAnonimysDelegate<out T>(API.ServerApi.Iface client, string sessionId);

    public delegate T ApiAuthorizedDelegate<out T>(API.ServerApi.Iface client,
        string sessionId, int userId);

    public delegate void ApiAuthorizedDelegate(API.ServerApi.Iface client,
        string sessionId, int userId);

    internal interface INetworkService
    {
        bool Authorized { get; }

        NetworkState NetworkState { get; }

        Response<MyUserData> SayHello(MyUserData user);

        Response<MyUserData> Login(string email, string password);

        Response<MyUserData> Login(string socialId, string socialToken, AuthType authType);

        Response<MyUserData> Register(string email, string password, System.DateTime birthDate);

        Response<MyUserData> RegisterAnonymus();

        Response<MyUserData> LoginByReceipt(ReceiptRequest receiptRequest);

        void Logout();

        /// <summary>
        ///  method for anonimus request without auth 
        /// </summary>
        APIResponse<T> SendRequest<T>(ApiAnonimysDelegate<T> request,
            [CallerMemberName] string callerMember = null, int timeout = 30000);


        /// <summary>
        /// CallerMemberName fills callerMember with the calling member's name, and needAuth
        /// defaults to true and timeout to 30000.
        /// </summary>
        APIResponse<T> SendRequest<T>(ApiAuthorizedDelegate<T> request,
            [CallerMemberName] string callerMember = null, bool needAuth = true, int timeout = 30000);

        APIResponse<bool> SendRequest(ApiAuthorizedDelegate request,
            [CallerMemberName] string callerMember = null, bool needAuth = true, int timeout = 30000);

        Task<byte[]> GetByteArrayAsync(string url);
    }
}
