/*
 * A dated user action that exposes its id, message, elapsed time, affected item or widget, result
 * object and acting user.
 */
using System;

using Autofac;

namespace EvdaLor.DataModel
{
    public interface IUserAction : IDateable
    {
		int Id { get; }
		string Message { get; }
		TimeSpan ElapsedTime { get; }

        IContentItem AffectedItem { get; }
        Services.IWidget AffectedWidget { get; }
        object ActionResult { get; }

		User User { get; }
	}
}
