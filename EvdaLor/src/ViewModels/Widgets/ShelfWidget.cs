/*
 * Keeps a shelf's collection of single widgets in step with a list of recommended singles. It
 * reuses existing widgets by single id, removes ones no longer listed, creates and loads new ones,
 * and reorders the collection to match the incoming order. It raises WigetsCountChanged when the
 * size changes, opens a gallery over the same collection on activation, and computes its own
 * layout size from shared constants.
 */
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Widgets.Singles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets
{
	class ShelfWidget : Widget<IEnumerable<RecomendedSingle>>, IWigetCollection, IMeasuarable
	{
		static int id;
		public readonly int Id;

		public ShelfWidget(ILayoutFactory layoutFactory, IUIFacadeService uiFacadeService)
			: base (layoutFactory, uiFacadeService)
		{
			Wigets = new UICollection<IWidget>(true);
			ShelfType = ShelfType.None;
			StartDate = DateTime.MinValue;
			EndDate = DateTime.MaxValue;

			// Each instance takes the next value of a static counter, starting at 1.
			Id = ++id;
		}

        #region Properties

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public ShelfType ShelfType { get; set; }


        readonly Dictionary<int, IWidget> wigetsMap =
			new Dictionary<int, IWidget>();

		UICollection<IWidget> wigets;

		public UICollection<IWidget> Wigets
		{
			get { return wigets; } 
			set { SetProperty(ref wigets, value); }
		}



		#endregion

		public event ValueChanged<int> WigetsCountChanged;

		bool isProcessing;

		protected async override Task OnDataLoaded(IEnumerable<RecomendedSingle> newData)
		{
			// A load that arrives while another is still awaiting is dropped, not queued.
			if(isProcessing)
			{
				return;
			}

			isProcessing = true;

			try
			{
				var target = newData.ToList();

				// Unpurchased singles come first, then purchased ones; Union also drops duplicate
				// items.
				var singlesToDisplay = target
					.Where(s => s.Single.PurchasedSingle == null)
					.Union(target.Where(s => s.Single.PurchasedSingle != null))
					.ToList();
			
				// Throws if two entries share a Single.Id.
				var newSingles = singlesToDisplay.ToDictionary(s => s.Single.Id);

				var addingWigets = new List<IWidget>();

				var oldCount = Wigets.Count;

				Wigets.Title = Title;

				// Afterwards newSingles holds only ids not yet on the shelf, because ids that
				// already have a widget are removed from it here.
				foreach(var key in wigetsMap.Keys.ToList())
				{
					if(!newSingles.Remove(key))
					{
						Wigets.Remove(wigetsMap[key]);

						wigetsMap.Remove(key);
					}
				}

				foreach(var single in newSingles.Values)
				{
	                var wiget = (SingleWidget)LayoutFactory.GetWiget(single.Single, single.LocalizedSeriesId,ShelfType);
              
	                wiget.RecommenderAvatar = single.AvatrUrl;
					wiget.RecommenderNick = single.Nickname;
					wiget.RecommenderStars = single.Stars;
					wiget.IsNew = single.Single.IsNovel;

	                addingWigets.Add(wiget);

	                wigetsMap.Add(single.Single.Id, wiget);
				}

			    if (addingWigets.Count > 0)
				{
				    await Task.WhenAll(addingWigets.Select(w => w.LoadData(false)));
				}

				// Example: shelf [A, B], incoming [C, A]. B was removed above, C is inserted at 0
				// giving [C, A], and A already sits at 1, so it stays.
				for(var i = 0; i < singlesToDisplay.Count; i++)
				{
					var  key = singlesToDisplay[i].Single.Id;

					if(newSingles.ContainsKey(key))
					{
						Wigets.Insert(i, wigetsMap[key]);
					}
					else if(Wigets.IndexOf(wigetsMap[key]) != i)
					{
						// An existing widget that is out of place is moved by removing it and
						// reinserting it at the target index.
						Wigets.Remove(wigetsMap[key]);
						Wigets.Insert(i, wigetsMap[key]);
					}
				}	

				if(oldCount != singlesToDisplay.Count)
				{
	                WigetsCountChanged?.Invoke(oldCount, singlesToDisplay.Count);
				}
			}
			finally
			{
				// The flag is cleared even when the load above throws.
				isProcessing = false;
			}
		}

		protected override Task OnExecutedNavigateToContent()
		{
			return UiFacadeService.MainPageNavigator.PushScreenAsync<SinglesGaleryViewModel>(
				vm => vm.SetCollection(Wigets));
		}

		public Size Measure()
		{
			var elementSize = HelfHelper.GetWidgetSize(this, false);

			var adjusment = Const.General.IsPhone ? 0d : -Const.General.HalfSpacing;

			var widthAdjust = Const.General.IsPhone ? 0d : -2 * Const.General.Spacing;

			// Compact shelves use four spacings of vertical padding; others use five, and off
			// phones they lose one more spacing.
			if (HelfHelper.IsCompactWidgets(this))
			{
				return new Size(Const.RootPage.PanelWidth + widthAdjust,
					Const.Shelf.HeaderHeight + 4 * Const.General.Spacing + elementSize.Height + adjusment);
			}

			if(!Const.General.IsPhone)
			{
				adjusment -= Const.General.Spacing;
			}
				
			return new Size(Const.RootPage.PanelWidth + widthAdjust, 
				Const.Shelf.HeaderHeight + 5 * Const.General.Spacing + elementSize.Height + adjusment);
		}
	}
}
