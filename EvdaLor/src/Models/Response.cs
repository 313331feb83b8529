namespace EvdaLor.Models
{
    /// <summary>
    /// The outcome of a service call as the view models see it. An error made without a message
    /// was already shown to the user in a dialog of its own, so callers show no alert for it.
    /// Timeout, no internet and data from the cache all mean the server was not reached.
    /// </summary>
    public class Response
    {
        public bool IsSuccess { get; internal set; }
        public string Message { get; internal set; }
        public bool ServerEnabled { get; internal set; } = true;
        public bool HasCustomDialog => !IsSuccess && Message == null;

        public static Response Success()
        {
            return new Response { IsSuccess = true };
        }

        public static Response<T> Success<T>(T data)
        {
            return new Response<T>(data);
        }

        public static Response Error(string message = null)
        {
            return new Response { Message = message };
        }

        public static Response<T> Error<T>(string message = null)
        {
            return new Response<T>(default(T)) { IsSuccess = false, Message = message };
        }

        public static Response<T> Timeout<T>()
        {
            return new Response<T>(default(T)) { IsSuccess = false, ServerEnabled = false, Message = Localization.AppResources.LoadingNoNetwork };
        }

        public static Response<T> NoInternet<T>()
        {
            return new Response<T>(default(T)) { IsSuccess = false, ServerEnabled = false, Message = Localization.AppResources.LoadingNoNetwork };
        }

        public static Response<T> FromCahce<T>(T data)
        {
            return new Response<T>(data) { ServerEnabled = false };
        }
    }

    public class Response<T> : Response
    {
        public Response(T data)
        {
            Data = data;
            IsSuccess = true;
        }

        public T Data { get; }

        /// <summary>Keeps the outcome and hands on the data as TOut.</summary>
        public Response<TOut> Cast<TOut>()
        {
            return new Response<TOut>((TOut)(object)Data) { IsSuccess = IsSuccess, Message = Message, ServerEnabled = ServerEnabled };
        }
    }
}
