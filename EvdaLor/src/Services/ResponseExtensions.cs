/*
 * Turns transport responses into the app's Response values and adds a helper that wraps a sequence
 * in a Thrift hash set. Both Convert overloads check the same cases in a fixed order: timeout,
 * then no internet, then an exception. A handled exception gives a plain error, and an unhandled
 * one gives a server-derived message. The converter overload then runs the converter and turns any
 * exception it throws into a conversion error. The one-argument overload instead looks at
 * IsSuccess.
 */
using System;
using System.Collections.Generic;
using EvdaLor.API;
using EvdaLor.Localization;
using EvdaLor.Models;
using Thrift.Collections;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
    internal static class ResponseExtensions
    {
        public static THashSet<T> ToSet<T>(this IEnumerable<T> enumerable)
        {
            return new THashSet<T>(enumerable);
        }

        public static Response<TOutput> Convert<TOutput, TInput>(this APIResponse<TInput> apiResponse,
            Func<TInput, TOutput> converter)
        {
            if (apiResponse.ServerTimeout)
            {
                return Response.Timeout<TOutput>();
            }
            if (apiResponse.NoInternetAccess)
            {
                return Response.NoInternet<TOutput>();
            }
            if (apiResponse.Exception != null)
            {
                // Only an exception not yet handled gets a user message from
                // ServerErrorMessagesConverter; a handled one yields an error without a message.
                if (!apiResponse.ExceptionHandled)
                {
                    return
                        Response.Error<TOutput>(
                            ServerErrorMessagesConverter.ErrorMessage(apiResponse.Exception));
                }
                return Response.Error<TOutput>();
            }

            try
            {
                // This overload does not check IsSuccess, so any response that passed the checks
                // above is handed to the converter.
                return Response.Success(converter(apiResponse.Content));
            }
            catch (Exception)
            {
                // Any exception thrown by the converter becomes the localized conversion error
                // instead of escaping.
                return Response.Error<TOutput>(AppResources.ServerErrorConvertException);
            }
        }

        public static Response<T> Convert<T>(this APIResponse<T> apiResponse)
        {
            if (apiResponse.ServerTimeout)
            {
                return Response.Timeout<T>();
            }
            if (apiResponse.NoInternetAccess)
            {
                return Response.NoInternet<T>();
            }
            if (apiResponse.Exception != null)
            {
                if (!apiResponse.ExceptionHandled)
                {
                    return
                        Response.Error<T>(
                            ServerErrorMessagesConverter.ErrorMessage(apiResponse.Exception));
                }
                return Response.Error<T>();
            }

            if (apiResponse.IsSuccess)
            {
                return Response.Success(apiResponse.Content);
            }
            // A response with no exception that still reports no success gives an error without a
            // message.
            return Response.Error<T>();
        }
    }
}
