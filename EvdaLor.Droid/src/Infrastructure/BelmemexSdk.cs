/*
 * Wraps the VK SDK for social login, logout and sending app invites, turning the activity-result
 * callback of the login screen into an awaitable task. The SDK is initialized lazily on the first
 * login or logout. LoginAsync stores a TaskCompletionSource that OnActivityResult later completes,
 * so only one login can be pending at a time. The final outcome is read from the SDK's logged-in
 * state rather than from the task's value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using EvdaLor.Utils;
using BelmeMex;
using BelmeMex.API;
using BelmeMex.API.Models;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure
{
	class BelmemexSdk : IBelmeMexSdk
	{
		// placeholder for the VK application id
		private const int VkAppId = 1234567;

		private readonly MainActivity activity;
		private TaskCompletionSource<bool> currentTask;
		private bool initialized;

		/// <summary>
		/// Scopes requested from VK on every login.
		/// </summary>
		static readonly string[] myScopes = new [] {
			"friends",
			VKScope.OFFLINE, // for token without expiration
		};

		public BelmemexSdk(MainActivity activity)
		{
			this.activity = activity;

			// Activity results arrive here for the whole activity; OnActivityResult ignores them
			// unless a login is pending.
			activity.ActivityResult += OnActivityResult;
		}

		public async Task<SocialLoginResponse> LoginAsync()
		{
			InitializeIfNeeded();
			// A second call while a login is still waiting throws, because the single stored
			// completion source would otherwise be overwritten.
			if (currentTask != null)
			{
				throw new InvalidOperationException();
			}

			currentTask = new TaskCompletionSource<bool>();
			VKSdk.Login(activity, myScopes);
			// Resumes only once OnActivityResult completes the task, on both success and failure.
			await currentTask.Task;
			currentTask = null;

			if (VKSdk.IsLoggedIn)
			{
				return SocialLoginResponse.Success(VKSdk.AccessToken.AccessToken, VKSdk.AccessToken.UserId);
			}

			return SocialLoginResponse.Failed();
		}

		public void ForceLogout()
		{
			InitializeIfNeeded();
			VKSdk.Logout();
		}

		public async Task InviteFriends(int vkuserId)
		{
			// Looks up the given user (with the bdate field), then sends one apps.sendRequest per
			// returned user, one after another; the first failing request stops the loop and its
			// exception reaches the caller.
			var request = VKApi.Users.Get(VKParameters.From(VKApiConst.UserId, vkuserId, VKApiConst.Fields, "bdate"));
			var response = await request.ExecuteAsync();
			var userArray = (VKUsersArray)response.ParsedModel;
			var list = new List<VKRequest>();
			foreach (var user in userArray)
			{
				var vkRequest = new VKRequest("apps.sendRequest", new VKParameters(new Dictionary<string, Java.Lang.Object>
				{
					{VKApiConst.UserId, user.id},
					{VKApiConst.Text, "test inviteText"},
					{"type", "request"},
					{"name", Guid.NewGuid().ToString()},
					{"key", "123"},
					{"separate", "0"},
				}));
				
				try
				{
					var vkResponse = await vkRequest.ExecuteAsync();
				}
				catch (Exception e)
				{
					throw;
				}
			}
		}

		private void InitializeIfNeeded()
		{
			if (initialized)
			{
				return;
			}

			// Set before the SDK call, so a failing CustomInitialize is not retried.
			initialized = true;

			VKSdk.CustomInitialize(EvdaLorApp.Application, VkAppId, VKSdk.ApiVersion);
		}

		private async void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// Results that come before initialization or with no pending login are not passed to
			// the SDK.
			if (!initialized || currentTask == null)
			{
				return;
			}

			try
			{
				await VKSdk.OnActivityResultAsync(requestCode, resultCode, data);
				// TrySetResult does not throw if the task was already completed.
				currentTask?.TrySetResult(resultCode == Result.Ok && VKSdk.IsLoggedIn);
			}
			catch (Exception)
			{
				// Any SDK error still completes the task, so LoginAsync cannot wait forever.
				currentTask?.TrySetResult(false);
			}
		}
	}
}
