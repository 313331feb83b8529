/*
 * Contract that sets the initial collapsed state of a list of groups.
 */
using System.Collections.Generic;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
	interface IColapsableListCollapseStateInitializer
	{
		void InitCollapseState(List<ICollapsableListGroup> grops);
	}
}
