/*
 * Declares reading modes, and the contract for dialog view models: a settable close action plus
 * full-screen and dismiss flags.
 */
using System;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using PCLCrypto;

namespace EvdaLor.ViewModels.Dialogs
{
	public enum GeneralReadingMode
	{
		Focused,
		Page,
		Centrefold,
		LongStrip,
		/// <summary>
		/// Alias of Focused, so both are 0 and compare equal.
		/// </summary>
		Frame = Focused
	}

	public interface IDialogViewModel : IViewModel
	{
		Action CloseDialogAction { get; set; }
		bool IsFullScreen { get; }
		bool CanDismiss { get; }
	}
}
