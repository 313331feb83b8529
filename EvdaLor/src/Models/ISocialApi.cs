/*
 * Social sign-in provider: its AuthType, a user auth URL, and a check that extracts a user id and
 * token from a response URL.
 */
using System;

using EvdaLor.DataModel;

namespace EvdaLor.Models
{
	interface ISocialApi
	{
		AuthType Type { get; }

		string UserAuthUrl { get; }
		
		bool CheckUserAuthResponse(string responseUrl, out string userId, out string token);
	}
}
