/*
 * Carries the outcome of one server call as an immutable value: the content on success, or a flag
 * that tells a missing network from a timeout, with a server exception carried separately. The
 * constructor is private, so callers build values through the four static factories, and each
 * factory sets at most one of the three flags.
 */
using EvdaLor.API;

namespace EvdaLor.Services
{
    public struct APIResponse<T>
    {
        public readonly T Content;
        public readonly APIException Exception;
        public readonly bool IsSuccess;
        public readonly bool ServerTimeout;
        public readonly bool NoInternetAccess;
        /// <summary>
        /// True when the network layer already reacted to the exception, for example by
        /// broadcasting a message, so the caller gets no error text to show.
        /// </summary>
        public readonly bool ExceptionHandled;

        public static APIResponse<T> Success(T content)
        {
            return new APIResponse<T>(content, true, false, false);
        }

        public static APIResponse<T> NoInternet()
        {
            return new APIResponse<T>(default(T), false, true, false);
        }

        public static APIResponse<T> Timeout()
        {
            return new APIResponse<T>(default(T), false, false, true);
        }

        /// <summary>
        /// Sets none of the flags; callers tell this case apart by a non-null Exception.
        /// </summary>
        public static APIResponse<T> ServerError(APIException exception, bool handled)
        {
            return new APIResponse<T>(default(T), false, false, false, exception, handled);
        }

        private APIResponse(T content, bool success, bool noInternet, bool serverTimeout, APIException exception = null, bool exceptionHandled = false)
        {
            Content = content;
            ServerTimeout = serverTimeout;
            NoInternetAccess = noInternet;
            IsSuccess = success;
            Exception = exception;
            ExceptionHandled = exceptionHandled;
        }
    }
}
