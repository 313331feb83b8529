/*
 * Contracts for a widget collection, a delegate taking old and new values, and a builder whose
 * AddWiget returns a WidgetsGroup.
 */
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Widgets
{
	interface IWigetCollection
	{
		UICollection<IWidget> Wigets { get; }
	}

	delegate void ValueChanged<in T>(T oldValue, T newValue);

	interface IWigetGroupBuilder
	{
		WidgetsGroup AddWiget(IWidget widget);
	}

}
