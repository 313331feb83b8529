/*
 * Contract that takes widget groups and returns the groups it activates.
 */
using System.Collections.Generic;

namespace EvdaLor.ViewModels.Widgets
{
	interface IInitialGroupActivator
	{
		IEnumerable<WidgetsGroup> ActivateGroups(IEnumerable<WidgetsGroup> groups);
	}
}
