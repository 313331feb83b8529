/*
 * Mirrors a collapsible tree as a flat observable list, with one node per visible tree item:
 * groups become HeaderNode and widgets become WidgetNode. SetSourceTree keeps the tree and fills
 * the list from scratch. After the tree expands or collapses a group, OnExpanded or OnCollapsed
 * rebuilds the expected list with Build and diffs it against the current contents, so only the
 * changed rows raise insert or remove notifications. The diff relies on nodes comparing equal when
 * they wrap the same group or widget instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class SingleTreeToCollectionAdapter : ObservableCollection<object>, IGroupCollapseExpandListener
    {
        public class HeaderNode
        {
            public ICollapsableListGroup Group { get; }

            public HeaderNode(ICollapsableListGroup group)
            {
                Group = group;
            }

            /// <summary>
            /// Equality is by reference to the wrapped group, so a freshly built node matches the
            /// one already in the list.
            /// </summary>
            public override bool Equals(object obj)
            {
                var node = obj as HeaderNode;
                if (node == null)
                    return false;

                return Group == node.Group;
            }
        }

        public class WidgetNode : IMeasuarable
        {
            public SingleWidget Widget { get; }

            public WidgetNode(SingleWidget widget)
            {
                Widget = widget;
            }

            public override bool Equals(object obj)
            {
                var node = obj as WidgetNode;
                if (node == null)
                    return false;

                return Widget == node.Widget;
            }

            public Size Measure()
            {
                throw new NotSupportedException();
            }
        }

        private ICollabseableList sourceTree;

        public void SetSourceTree(ICollabseableList singlesTree)
        {
            sourceTree = singlesTree;

            if (Count > 0)
                Clear();

            foreach (var o in Build(sourceTree))
                Add(o);
        }

        /// <summary>
        /// Walks both lists from the end, keeping a current node that equals the next expected node
        /// and removing anything else. A collapse only takes rows away, so this leaves the expected
        /// list: current [H, a, b, H2] against expected [H, H2] removes b, then a.
        /// </summary>
        public void OnCollapsed(int startIndex, int count, int headerIndex = -1)
        {
            var newList = Build(sourceTree);
            var existIndex = newList.Count - 1;
            for (var i = Count - 1; i >= 0; i--)
            {
                var node = this[i];
                var newNode = newList[existIndex];
                if (node.Equals(newNode))
                    existIndex--;
                else
                    RemoveAt(i);
            }

            // Setting the header to itself raises a Replace notification, so the header's view
            // refreshes its collapsed state.
            if (headerIndex != -1)
                this[headerIndex] = this[headerIndex];
        }

        /// <summary>
        /// Walks the expected list forward and inserts each expected node that does not match the
        /// current node at the same index, including positions past the end. Expansion only adds
        /// rows, so the list ends equal to the expected one.
        /// </summary>
        public void OnExpanded(int startIndex, int count, int headerIndex = -1)
        {
            var newList = Build(sourceTree);
            for (var i = 0; i < newList.Count; i++)
            {
                var node = i >= Count ? null : (object) this[i];
                var newNode = newList[i];
                if (!newNode.Equals(node))
                    Insert(i, newNode);
            }

            if (headerIndex != -1)
                this[headerIndex] = this[headerIndex];
        }

        private IList<object> Build(ICollabseableList tree)
        {
            var res = new List<object>();
            for (var i = 0; i < tree.Count; i++)
            {
                var item = tree[i];
                if (item is ICollapsableListGroup)
                    res.Add(new HeaderNode(item as ICollapsableListGroup));
                else
                    res.Add(new WidgetNode(item as SingleWidget));
            }

            return res;
        }
    }
}
