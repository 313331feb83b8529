/*
 * Contracts for a flat list indexed across groups, for a group that collapses or expands with an
 * optional skipped notification, and for a listener told which index range changed.
 */
using System.Windows.Input;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
	interface ICollabseableList
	{
		int Count { get; }
		object this[int index] { get; }

		int GetItemInGroupIndex(int inListIndex);
	}

	interface ICollapsableListGroup
	{
		object HeaderData { get; }

		bool ShowAccordionHeader { get; }

		int Count { get; }

		object this[int index] { get; }

		event System.EventHandler<bool> CollapsedChanged;
		bool IsCollapsed { get; }
		void Collapse(bool skipNotification = false);
		void Expand(bool skipNotification = false);

		ICommand CollapseCommand { get; }
	}

	interface IGroupCollapseExpandListener
	{
		/// <summary>
		/// startIndex and count give the affected range; headerIndex is -1 when the caller passes
		/// none.
		/// </summary>
		void OnCollapsed(int startIndex, int count, int headerIndex = -1);

		void OnExpanded(int startIndex, int count, int headerIndex = -1);
	}
}
