/*
 * Pairs a value with an initially empty error list; HasErrors is true once any message is added,
 * and ToString joins the messages with newlines.
 */
#region

using System.Collections.Generic;

#endregion

namespace EvdaLor.Services
{
	public class DataWithErrors<T>
	{
		public readonly T Data;
		public readonly List<string> Errors;

		public DataWithErrors(T data)
		{
			Data = data;
			Errors = new List<string>();
		}

		public bool HasErrors
		{
			get { return Errors.Count > 0; }
		}

		public override string ToString()
		{
			return string.Join("\n", Errors);
		}
	}
}
