/*
 * Enumerates the password recovery steps in order: SendMail is 0, WaitCode is 1 and SetPassword is
 * 2.
 */
using Autofac;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using PCLCrypto;
using Device = Xamarin.Forms.Device;

namespace EvdaLor.ViewModels.Auth
{
	public enum RecoveryState
	{
		SendMail = 0,
		WaitCode = 1,
		SetPassword = 2,		
	}
}
