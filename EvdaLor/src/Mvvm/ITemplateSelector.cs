/*
 * Chooses a DataTemplate for an item, with an optional parameter that defaults to null.
 */
using System;

using Xamarin.Forms;

namespace EvdaLor.Mvvm
{
	public interface ITemplateSelector
	{
		DataTemplate GetTemplate(Object item, object parameter = null);
	}
}
