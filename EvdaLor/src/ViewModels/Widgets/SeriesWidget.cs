/*
 * Presents one series as a widget. When its data loads, it exposes the cover as the image list and
 * reads the notification preference and the count of read singles from the services. On activation
 * it pushes a library or a shop series screen, depending on the current section. The notification
 * flag is written back to the service only while the series screen is marked visible through
 * SetSeriesScreenVisible, so values assigned during loading are not persisted.
 */
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvdaLor.ViewModels.Widgets
{
	class SeriesWidget : Widget<Series>
	{
		readonly IContentService contentService;
	    readonly NewsNotificationService newsNotificationService;

	    List<string> images;
		int readenCount;
		List<Subscription> subscription;
		bool seriesScreenVisible;

	    bool notifyOnNewSingles = true;
	    

		public SeriesWidget(
			ILayoutFactory layoutFactory, 
			IUIFacadeService uiFacadeService, 
			IContentService contentService,
		    NewsNotificationService newsNotificationService)
			: base (layoutFactory, uiFacadeService)
		{
			this.contentService = contentService;
		    this.newsNotificationService = newsNotificationService;
		}


		protected override async Task OnDataLoaded(Series newData)
		{
			Images = new List<string>{ Data.Cover };

		    // Assigning through the property raises change notification. It writes back to the
		    // service only if the series screen is visible.
		    NotifyOnNewSingles = newsNotificationService.IsNeedNotification(newData.Id);

			ReadenCount = contentService.GetReadenSinglesCount (newData.Id);
		}

		public void SetSeriesScreenVisible(bool isVisible)
		{
			seriesScreenVisible = isVisible;
		}

		public Subscription ActiveSubscription {
			get;
			set;
		}

		public bool CanSubscribe {
			get;
			set;
		}

		public List<string> Images
		{
			get { return images; }
			set { SetProperty(ref images, value); }
		}


		public int ReadenCount
		{
			get { return readenCount; }
			set { SetProperty(ref readenCount, value); }
		}

		public List<Subscription> Subscriptions
		{
			get { return subscription; }
			set { SetProperty(ref subscription, value); }
		}

	    public bool NotifyOnNewSingles
	    {
	        get { return notifyOnNewSingles; }
	        set
	        {
	            if (value == notifyOnNewSingles)
	            {
	                return;
	            }

	            notifyOnNewSingles = value;
                OnPropertyChanged();

                // Persistence is skipped while no series is loaded or the series screen is hidden,
                // so the local value and the service can differ until a later change.
                if (Data != null && seriesScreenVisible)
	            {
	                newsNotificationService.SetNeedNotify(Data.Id, value);
	            }
            }
	    }

        protected override Task OnExecutedNavigateToContent()
        {
            // The pushed screen receives this widget itself as its Series.
            return UiFacadeService.CurrentSectionType == SectionType.Library ? 
                UiFacadeService.MainPageNavigator.PushScreenAsync<LibrarySeriesViewModel>(s => s.Series = this) : 
                UiFacadeService.MainPageNavigator.PushScreenAsync<ShopSeriesViewModel>(s => s.Series = this);
        }
    }
}
