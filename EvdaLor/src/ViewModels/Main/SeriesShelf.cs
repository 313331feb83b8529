/*
 * An observable collection of widgets that also carries the command used to open the full list,
 * for example the shop's bubble series.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Main
{
	internal class SeriesShelf : ObservableCollection<IWidget>
	{
		public ICommand NavigateCommand { get; set; }

		public SeriesShelf(IEnumerable<IWidget> widgets, ICommand navigateCommand) : base(widgets)
		{
			NavigateCommand = navigateCommand;
		}
	}
}
