/*
 * Bundles the dialog, navigation, screen and content services behind one object, with no logic of
 * its own.
 */
using System;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.Navigation
{
	internal class UIFacadeService : IUIFacadeService
	{
		public UIFacadeService(IDialogService dialogService,
							   IMainPageNavigator mainPageNavigator,
							   IModalNavigator modalNavigator,
							   IDeviceScreenManager screenManager,
							   IContentItemsNavigator contentItemsNavigator)
		{
			DialogService = dialogService;
			MainPageNavigator = mainPageNavigator;
			ModalNavigator = modalNavigator;
			ScreenManager = screenManager;
			ContentItemsNavigator = contentItemsNavigator;
		}

		public IDialogService DialogService { get; }
		public IMainPageNavigator MainPageNavigator { get; }
		public IModalNavigator ModalNavigator { get; }
		public IDeviceScreenManager ScreenManager { get; }

		/// <summary>
		/// This reads ActiveSection directly, so a section must have been activated first; before
		/// that, ActiveSection is null.
		/// </summary>
		public SectionType CurrentSectionType => 
			MainPageNavigator.ActiveSection.Type;

		public IContentItemsNavigator ContentItemsNavigator { get; }
	}
}
