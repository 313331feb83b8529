/*
 * Contract for anything that exposes a single DateTime Date.
 */
using System;

namespace EvdaLor.DataModel
{
	public interface IDateable
	{
		DateTime Date { get; }
	}
}
