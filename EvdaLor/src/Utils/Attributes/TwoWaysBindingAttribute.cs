using System;

namespace EvdaLor.Utils.Attributes
{
	/// <summary>
	/// Marks a property meant to be bound both ways. It is a marker only: nothing reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class TwoWaysBindingAttribute : Attribute
	{
	}
}
