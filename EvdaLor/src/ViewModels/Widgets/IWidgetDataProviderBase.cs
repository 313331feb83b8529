namespace EvdaLor.ViewModels.Widgets
{
	/// <summary>
	/// Untyped base of IWidgetDataProvider<T>, for holding providers of any data type.
	/// </summary>
	public interface IWidgetDataProvider
	{
	}
}
