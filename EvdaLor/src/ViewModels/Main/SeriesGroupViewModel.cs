/*
 * Wraps one series group for display: the constructor turns each bundle into a BundleViewModel,
 * and LoadData builds and loads one widget for each single, tied to the parent view model's series
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Services;
using EvdaLor.Services.DataAggregators;

namespace EvdaLor.ViewModels.Main
{
	internal class SeriesGroupViewModel
	{
		private readonly SeriesViewModel seriesViewModel;

		public SeriesGroupViewModel(SeriesDataAggregator.SeriesGroup model, SeriesViewModel seriesViewModel)
		{
			this.seriesViewModel = seriesViewModel;
			Model = model;
			Bundles = new List<BundleViewModel>(model.Bundles.Select(b => new BundleViewModel(b)));
		}

		/// <summary>
		/// Stays null until LoadData runs.
		/// </summary>
		public List<IWidget> Widgets { get; private set; }


		public List<BundleViewModel> Bundles { get; }

		public SeriesDataAggregator.SeriesGroup Model { get; }

		public async Task LoadData(ILayoutFactory layoutFactory)
		{
			// A new list is assigned before it is filled, so readers can see a partly filled list
			// while the awaits below are still running.
			Widgets = new List<IWidget>();
			foreach (Single b in Model.Singles)
			{
				var widget = layoutFactory.GetWiget(b, seriesViewModel.Series.Data.Id, ShelfType.None);
				// Each widget is awaited in turn, so the widgets load one after another in the
				// order of Model.Singles.
				await widget.LoadData(false);
				Widgets.Add(widget);
			}
		}
	}
}
