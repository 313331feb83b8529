/*
 * Works like the flat tree adapter, but packs each run of widgets between headers into rows of up
 * to three, so the tree shows as a grid under group headers. Build produces the expected rows and
 * SetSourceTree loads them. OnExpanded and OnCollapsed diff a rebuilt list against the current
 * one, inserting or removing only rows that differ. Row nodes are equal only when they are the
 * same row type holding the same widget instances, so a row whose contents change is replaced as a
 * whole. The header of the toggled group is reassigned in place to refresh its view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class SingleTreeToGrouppedCollectionAdapter : ObservableCollection<object>, IGroupCollapseExpandListener
    {
        public class HeaderNode
        {
            public ICollapsableListGroup Group { get; }

            public HeaderNode(ICollapsableListGroup group)
            {
                Group = group;
            }

            public override bool Equals(object obj)
            {
                var node = obj as HeaderNode;
                if (node == null)
                    return false;

                return Group == node.Group;
            }
        }

        /// <summary>
        /// Rows copy their widgets from the first one, two or three entries of the list passed in
        /// and keep no reference to the list itself.
        /// </summary>
        public class OneItemNode : IMeasuarable
        {
            public SingleWidget LeftWidget { get; }

            public OneItemNode(IReadOnlyList<SingleWidget> widgets)
            {
                LeftWidget = widgets[0];
            }

            public override bool Equals(object obj)
            {
                var node = obj as OneItemNode;
                if (node == null)
                    return false;

                if (node.LeftWidget != LeftWidget)
                    return false;

                return true;
            }

            /// <summary>
            /// Every row kind reports the same three-in-row size, whatever number of widgets it
            /// holds.
            /// </summary>
            public Size Measure()
            {
                return Const.SmallCover.ThreeInRowRowSize;
            }
        }

        public class TwoItemsNode : IMeasuarable
        {
            public SingleWidget LeftWidget { get; }
            public SingleWidget CentreWidget { get; }

            public TwoItemsNode(IReadOnlyList<SingleWidget> widgets)
            {
                LeftWidget = widgets[0];
                CentreWidget = widgets[1];
            }

            public override bool Equals(object obj)
            {
                var node = obj as TwoItemsNode;
                if (node == null)
                    return false;

                if (node.LeftWidget != LeftWidget)
                    return false;

                if (node.CentreWidget != CentreWidget)
                    return false;

                return true;
            }

            public Size Measure()
            {
                return Const.SmallCover.ThreeInRowRowSize;
            }
        }

        public class ThreeItemsNode : IMeasuarable
        {
            public SingleWidget LeftWidget { get; }
            public SingleWidget CentreWidget { get; }
            public SingleWidget RightWidget { get; }

            public ThreeItemsNode(IReadOnlyList<SingleWidget> widgets)
            {
                LeftWidget = widgets[0];
                CentreWidget = widgets[1];
                RightWidget = widgets[2];
            }

            public override bool Equals(object obj)
            {
                var node = obj as ThreeItemsNode;
                if (node == null)
                    return false;

                if (node.LeftWidget != LeftWidget)
                    return false;

                if (node.CentreWidget != CentreWidget)
                    return false;

                if (node.RightWidget != RightWidget)
                    return false;

                return true;
            }

            public Size Measure()
            {
                return Const.SmallCover.ThreeInRowRowSize;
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
        /// Diffs from the end in the same way as the flat adapter: a current node equal to the next
        /// expected node is kept, and any other node is removed.
        /// </summary>
        public void OnCollapsed(int startIndex, int count, int headerIndex = -1)
        {
            var newList = Build(sourceTree);
            var existIndex = newList.Count - 1;
            // The toggled group is found through its tree index. When no index is given, a new
            // object is used that equals no group, so no header is refreshed.
            var changedObject = headerIndex == -1 ? new object() : sourceTree[headerIndex];
            for (var i = Count - 1; i >= 0; i--)
            {
                var node = this[i];
                var newNode = newList[existIndex];
                if (node.Equals(newNode))
                {
                    var headerNode = node as HeaderNode;
                    // Reassigning the matching header node raises a Replace notification, so the
                    // toggled header redraws.
                    if (changedObject == headerNode?.Group)
                        this[existIndex] = headerNode;

                    existIndex--;
                }
                else
                    RemoveAt(i);
            }
        }

        /// <summary>
        /// Walks the expected list forward and inserts every row that does not match the current
        /// node at that index, refreshing the toggled header when it is reached.
        /// </summary>
        public void OnExpanded(int startIndex, int count, int headerIndex = -1)
        {
            var newList = Build(sourceTree);
            var changedObject = headerIndex == -1 ? new object() : sourceTree[headerIndex];
            for (var i = 0; i < newList.Count; i++)
            {
                var node = i >= Count ? null : (object) this[i];
                var newNode = newList[i];
                if (!newNode.Equals(node))
                    Insert(i, newNode);
                else
                {
                    var headerNode = node as HeaderNode;
                    if (changedObject == headerNode?.Group)
                        this[i] = headerNode;
                }
            }
        }

        /// <summary>
        /// Rows restart at each header, so expanding or collapsing one group changes only that
        /// group's rows and leaves all others equal for the diff. Example: tree [H1, a, b, c, d,
        /// H2, e] gives [H1, Three(a,b,c), One(d), H2, One(e)].
        /// </summary>
        private IList<object> Build(ICollabseableList tree)
        {
            var res = new List<object>();
            var items = new List<SingleWidget>();
            for (var i = 0; i < tree.Count; i++)
            {
                var item = tree[i];
                if (item is ICollapsableListGroup)
                {
                    if (items.Count == 1)
                        res.Add(new OneItemNode(items));
                    else if (items.Count == 2)
                        res.Add(new TwoItemsNode(items));
                    else if (items.Count == 3)
                        res.Add(new ThreeItemsNode(items));

                    res.Add(new HeaderNode(item as ICollapsableListGroup));
                    items = new List<SingleWidget>();
                }
                else
                    items.Add(item as SingleWidget);

                // A full row of three is flushed at once.
                if (items.Count == 3)
                {
                    res.Add(new ThreeItemsNode(items));
                    items = new List<SingleWidget>();
                }
            }

            // Only a partial row of one or two can remain here, because full rows are flushed
            // inside the loop.
            if (items.Count == 1)
                res.Add(new OneItemNode(items));
            else if (items.Count == 2)
                res.Add(new TwoItemsNode(items));

            return res;
        }
    }
}
