namespace EvdaLor.Mvvm
{
	/// <summary>
	/// Marks a list row model (or a page of such rows) whose rows change height with their content.
	/// </summary>
	public interface IVariableSizeRowModel
	{
	}
}
