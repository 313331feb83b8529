/*
 * Flattens an ordered set of sources into one observable list for binding. Each source is a node:
 * either a single item shown when present, or a whole IList. The nodes' items appear back to back
 * in registration order. Callers add nodes with AddItem or AddCollection, call Build once to fill
 * the list, then report changes through NodeChanged, keyed by the name the node was added under,
 * or through ItemUpdated. Collection nodes also follow their lists' CollectionChanged events. Each
 * change is queued on the main thread through MainThread, where its flat index is found by adding
 * up the Counts of earlier nodes. TabletViewModelInflater spreads the same nodes over two further
 * inflaters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    /// <summary>
    /// The collection itself is the flat list that the nodes feed.
    /// </summary>
    public class ViewModelInflater : ObservableCollection<object>, IDisposable
    {
        /// <summary>
        /// Keys must be unique, since AddNode uses Dictionary.Add, which throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, INode> nodesMap = new Dictionary<string, INode>();
        /// <summary>
        /// Position here is display order, and each node's Index equals its position, so
        /// ItemChanged can sum the Counts of nodes before Index.
        /// </summary>
        private readonly List<INode> nodes = new List<INode>();
        private bool inited;

        /// <summary>
        /// Without getNeedShow, the item is shown whenever it is non-null.
        /// </summary>
        public void AddItem(string nodeKey, Func<object> getItem, Func<object, bool> getNeedShow = null)
        {
            var node = new ItemNode(nodes.Count, getItem, getNeedShow ?? DefaultNeedShow, this);
            AddNode(node, nodeKey);
        }

        public void AddCollection(string nodeKey, Func<IList> getCollection)
        {
            var node = new CollectionNode(nodes.Count, getCollection, this);
            AddNode(node, nodeKey);
        }

        /// <summary>
        /// CallerMemberName lets a property setter call NodeChanged() with no argument and have its
        /// own name used as the key; unknown keys are ignored.
        /// </summary>
        public virtual void NodeChanged([CallerMemberName] string nodeKey = null)
        {
            INode node;
            if (nodesMap.TryGetValue(nodeKey, out node))
            {
                node.OnChanged();
            }
        }

        /// <summary>
        /// Reassigning the item at its own index raises a Replace notification, so bound views
        /// redraw it; only the first occurrence is touched, and absent items are ignored.
        /// </summary>
        public virtual void ItemUpdated(object item)
        {
            var index = IndexOf(item);
            if (index != -1)
            {
                this[index] = item;
            }
        }

        public virtual void Build()
        {
            // Build can run only once; a second call throws.
            if (inited)
            {
                throw new InvalidOperationException("already builded");
            }

            inited = true;
            var goodList = new List<object>();
            foreach (var node in nodes)
            {
                // Enumerating an ItemNode stores its lastItem, and Init on a CollectionNode
                // subscribes to its list and sets Count, so every node's Count matches what
                // goodList took from it.
                goodList.AddRange(node);
                (node as CollectionNode)?.Init();
            }

            var set = new HashSet<object>(goodList);
            for (var i = 0; i < goodList.Count; i++)
            {
                var goodItem = goodList[i];
                // Past the current end, the item is simply appended.
                if (Count == i)
                {
                    Add(goodItem);
                }
                else
                {
                    var currentItem = this[i];
                    // An existing item that belongs elsewhere in goodList is pushed down by
                    // inserting before it; any other item is overwritten. Example: list [B],
                    // goodList [A, B]: at 0, B is in the set and differs from A, so A is inserted;
                    // at 1, B replaces itself.
                    if (set.Contains(currentItem) && currentItem != goodItem)
                    {
                        Insert(i, goodItem);
                    }
                    else
                    {
                        this[i] = goodItem;
                    }
                }
            }

            // Leftover items beyond goodList's length are dropped from the end.
            while (Count > goodList.Count)
            {
                RemoveAt(Count - 1);
            }
        }

        /// <summary>
        /// Collection nodes unhook their lists and queue a Reset that removes their items; item
        /// nodes only forget lastItem, and their entry stays in the list.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (var node in nodes)
            {
                node.Dispose();
            }
        }

        /// <summary>
        /// Also used by TabletViewModelInflater to place node copies in its left and right
        /// inflaters.
        /// </summary>
        private void AddNode(INode node, string nodeKey)
        {
            nodes.Add(node);
            nodesMap.Add(nodeKey, node);
        }

        /// <summary>
        /// The index is computed when the queued action runs, from the Counts of earlier nodes at
        /// that moment. Example: node 0 is an item node showing one item and node 1 is a collection
        /// with 3 items; an Add at node 1's index 2 lands at flat index 1 + 2 = 3.
        /// </summary>
        private void ItemChanged(NotifyCollectionChangedAction action, INode node, int inNodeIndex, object newValue = null, int oldItemsCount = 0)
        {
            MainThread.Enqueue(() =>
            {
                try
                {
                    var index = inNodeIndex;
                    for (var i = 0; i < node.Index; i++)
                    {
                        index += nodes[i].Count;
                    }

                    if (action == NotifyCollectionChangedAction.Add)
                    {
                        this.Insert(index, newValue);
                    }
                    else if (action == NotifyCollectionChangedAction.Remove)
                    {
                        RemoveAt(index);
                    }
                    else if (action == NotifyCollectionChangedAction.Replace)
                    {
                        this[index] = newValue;
                    }
                    else if (action == NotifyCollectionChangedAction.Reset)
                    {
                        // Removes oldItemsCount entries from the node's start one at a time; any
                        // refill comes from separately queued Adds.
                        for (var i = 0; i < oldItemsCount; i++)
                        {
                            RemoveAt(index);
                        }
                    }
                    else
                    {
                        // Move and any other action throw here, and the catch below logs the
                        // exception.
                        throw new NotImplementedException();
                    }

                    var collectionNode = node as CollectionNode;
                    if (collectionNode != null)
                    {
                        // Only CollectionNode keeps Count here: Add +1, Remove -1, Reset
                        // -oldItemsCount, Replace 0. An ItemNode's Count follows lastItem instead.
                        collectionNode.Count += action == NotifyCollectionChangedAction.Add ? 1 : action == NotifyCollectionChangedAction.Remove ? -1 : action == NotifyCollectionChangedAction.Reset ? -oldItemsCount : 0;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged rather than rethrown from the main-thread action.
                    Logger.Error(e.ToString(), nameof(ItemChanged));
                }
            });
        }

        private bool DefaultNeedShow(object item)
        {
            return item != null;
        }

        /// <summary>
        /// A node for one optional item: it contributes one entry when getSource returns a non-null
        /// item that passes getNeedShow, and none otherwise.
        /// </summary>
        private class ItemNode : INode
        {
            private readonly Func<object> getSource;
            private readonly Func<object, bool> getNeedShow;
            private readonly ViewModelInflater inflater;
            /// <summary>
            /// The item last shown; null means the node contributes nothing.
            /// </summary>
            private object lastItem;

            public ItemNode(int index, Func<object> getSource, Func<object, bool> getNeedShow, ViewModelInflater inflater)
            {
                this.getSource = getSource;
                this.getNeedShow = getNeedShow;
                this.inflater = inflater;
                Index = index;
            }

            public int Index { get; }

            /// <summary>
            /// Reflects the item last shown, as recorded by enumeration or OnChanged.
            /// </summary>
            public int Count
            {
                get
                {
                    if (lastItem == null)
                    {
                        return 0;
                    }

                    return 1;
                }
            }

            /// <summary>
            /// Chooses the action by comparing with lastItem: nothing to item gives Add, item to
            /// item gives Replace even for the same object, item to nothing gives Remove, and
            /// nothing to nothing does nothing.
            /// </summary>
            public void OnChanged()
            {
                var item = GetItem();
                if (item != null)
                {
                    inflater.ItemChanged(lastItem != null ? NotifyCollectionChangedAction.Replace : NotifyCollectionChangedAction.Add, this, 0, item);
                }
                else if (lastItem != null)
                {
                    inflater.ItemChanged(NotifyCollectionChangedAction.Remove, this, 0, lastItem);
                }

                // Set at once, while the list change itself is still queued.
                lastItem = item;
            }

            /// <summary>
            /// The copy shares getSource and getNeedShow but starts with no lastItem, so it fills
            /// in when its own inflater builds.
            /// </summary>
            public INode GetCopyTo(ViewModelInflater anotherInflater, int index)
            {
                return new ItemNode(index, getSource, getNeedShow, anotherInflater);
            }

            /// <summary>
            /// Enumerating has a side effect: it reads the source again and stores the result as
            /// lastItem, which Build relies on.
            /// </summary>
            public IEnumerator<object> GetEnumerator()
            {
                lastItem = GetItem();
                return new Enumerator(lastItem);
            }

            private object GetItem()
            {
                var item = getSource();
                if (item == null)
                {
                    return null;
                }

                if (!getNeedShow(item))
                {
                    return null;
                }

                return item;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Dispose()
            {
                lastItem = null;
            }

            /// <summary>
            /// Yields Current once if it is non-null, and nothing otherwise; started also means
            /// already yielded.
            /// </summary>
            private struct Enumerator : IEnumerator<object>
            {
                private bool started;

                public Enumerator(object item)
                {
                    Current = item;
                    // A null item counts as already started, so MoveNext returns false at once.
                    started = Current == null;
                }

                public bool MoveNext()
                {
                    if (started)
                    {
                        return false;
                    }

                    return started = true;
                }

                public void Reset()
                {
                    started = Current == null;
                }

                public object Current { get; }
                public void Dispose()
                {
                    Reset();
                }
            }
        }

        /// <summary>
        /// A node backed by an IList; if the list raises CollectionChanged, its changes are
        /// forwarded as queued edits to the flat list.
        /// </summary>
        private class CollectionNode : INode
        {
            private readonly Func<IList> getSource;
            private readonly ViewModelInflater inflater;
            private INotifyCollectionChanged lastNotifyCollectionChanged;
            private IList lastCollection;
            /// <summary>
            /// The list's size after the last handled change; a Reset uses it as the number of
            /// entries to remove.
            /// </summary>
            private int lastCount;

            public CollectionNode(int index, Func<IList> getSource, ViewModelInflater inflater)
            {
                this.getSource = getSource;
                this.inflater = inflater;
                Index = index;
            }

            /// <summary>
            /// Reads the source again on each enumeration; a null list yields nothing.
            /// </summary>
            public IEnumerator<object> GetEnumerator()
            {
                return new EnumeratorAdapter(getSource()?.GetEnumerator());
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public int Index { get; }

            /// <summary>
            /// Counts what the flat list holds for this node: set at Init, then moved by each queued
            /// change as it runs, so a change queued before it does not count it early.
            /// </summary>
            public int Count { get; set; }

            /// <summary>
            /// The source may now return a different list, so the node re-subscribes and replaces
            /// its items.
            /// </summary>
            public void OnChanged()
            {
                SetupCollection(getSource());
            }

            public INode GetCopyTo(ViewModelInflater anotherInflater, int index)
            {
                return new CollectionNode(index, getSource, anotherInflater);
            }

            /// <summary>
            /// Called by Build after enumeration. It subscribes without queueing changes, because
            /// Build already placed the items, and sets Count directly.
            /// </summary>
            public void Init()
            {
                SetupCollection(getSource(), false);
                Count = lastCount;
            }

            /// <summary>
            /// Order: unhook the old list, queue a Reset for its lastCount items, hook the new
            /// list, then queue an Add for each new item at its index. Example: with 2 old items
            /// and 3 new ones, the Reset removes 2 and Adds at 0, 1 and 2 leave 3.
            /// </summary>
            private void SetupCollection(IList newCollection, bool raiseCurrentContent = true)
            {
                if (lastNotifyCollectionChanged != null)
                {
                    lastNotifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
                }

                if (raiseCurrentContent && lastCollection != null)
                {
                    inflater.ItemChanged(NotifyCollectionChangedAction.Reset, this, 0, null, lastCount);
                }

                lastCollection = newCollection;
                lastNotifyCollectionChanged = newCollection as INotifyCollectionChanged;
                lastCount = newCollection?.Count ?? 0;

                if (lastNotifyCollectionChanged != null)
                {
                    lastNotifyCollectionChanged.CollectionChanged += OnCollectionChanged;
                }

                if (raiseCurrentContent && newCollection != null)
                {
                    for (var i = 0; i < newCollection.Count; i++)
                    {
                        inflater.ItemChanged(NotifyCollectionChangedAction.Add, this, i, newCollection[i]);
                    }
                }
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
            {
                if (args.Action == NotifyCollectionChangedAction.Add)
                {
                    // The item is read from lastCollection when the event arrives, not later when
                    // the queued change runs.
                    inflater.ItemChanged(args.Action, this, args.NewStartingIndex, lastCollection[args.NewStartingIndex]);
                }
                else if (args.Action == NotifyCollectionChangedAction.Replace)
                {
                    inflater.ItemChanged(args.Action, this, args.NewStartingIndex, lastCollection[args.NewStartingIndex]);
                }
                else if (args.Action == NotifyCollectionChangedAction.Remove)
                {
                    inflater.ItemChanged(args.Action, this, args.OldStartingIndex);
                }
                else if (args.Action == NotifyCollectionChangedAction.Reset)
                {
                    // The list is already cleared by now, so lastCount, the size before the event,
                    // gives how many entries to remove.
                    inflater.ItemChanged(args.Action, this, 0, null, lastCount);
                }
                else
                {
                    throw new NotImplementedException();
                }

                // Updated after forwarding, so the Reset branch above still sees the old size.
                lastCount = ((IList)sender).Count;
            }

            public void Dispose()
            {
                if (lastNotifyCollectionChanged != null)
                {
                    lastNotifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
                }

                // Queues removal of this node's entries from the flat list before forgetting the
                // list.
                if (lastCollection != null)
                {
                    inflater.ItemChanged(NotifyCollectionChangedAction.Reset, this, 0, null, lastCount);
                }

                lastCount = 0;
                lastCollection = null;
                lastNotifyCollectionChanged = null;
            }

            /// <summary>
            /// Wraps a non-generic enumerator as IEnumerator&lt;object&gt;; a null source acts as
            /// an empty sequence.
            /// </summary>
            private struct EnumeratorAdapter : IEnumerator<object>
            {
                private readonly IEnumerator sourceEnumerator;

                public EnumeratorAdapter(IEnumerator sourceEnumerator)
                {
                    this.sourceEnumerator = sourceEnumerator;
                }

                public bool MoveNext()
                {
                    return sourceEnumerator?.MoveNext() ?? false;
                }

                public void Reset()
                {
                    sourceEnumerator?.Reset();
                }

                public object Current => sourceEnumerator?.Current;

                object IEnumerator.Current => Current;

                public void Dispose()
                {
                    sourceEnumerator?.Reset();
                }
            }
        }

        /// <summary>
        /// Splits nodes over two panes. After building itself, it copies each node by key into
        /// LeftInflater or RightInflater, and mirror nodes into both, keeping registration order,
        /// then builds both. Changes and updates reach itself and each pane that holds the key.
        /// </summary>
        public class TabletViewModelInflater : ViewModelInflater
        {
            public readonly ViewModelInflater LeftInflater;
            public readonly ViewModelInflater RightInflater;
            private readonly HashSet<string> leftNodes = new HashSet<string>();
            private readonly HashSet<string> mirrorNodes = new HashSet<string>();

            public TabletViewModelInflater()
            {
                LeftInflater = new ViewModelInflater();
                RightInflater = new ViewModelInflater();
            }

            /// <summary>
            /// Keys named here go to the left pane and all others to the right; both sets must be
            /// filled before Build.
            /// </summary>
            public void SetLeftNodes(params string[] keys)
            {
                foreach (var key in keys)
                {
                    leftNodes.Add(key);
                }
            }

            public void SetMirrorNodes(params string[] keys)
            {
                foreach (var key in keys)
                {
                    mirrorNodes.Add(key);
                }
            }

            public override void Build()
            {
                base.Build();

                // Ordering by Index keeps registration order, and each copy gets the target's next
                // Index, so Counts still sum to correct flat positions.
                foreach (var node in this.nodesMap.OrderBy(p => p.Value.Index))
                {
                    if (leftNodes.Contains(node.Key) || mirrorNodes.Contains(node.Key))
                    {
                        LeftInflater.AddNode(node.Value.GetCopyTo(LeftInflater, LeftInflater.nodes.Count), node.Key);
                    }
                    else
                    {
                        RightInflater.AddNode(node.Value.GetCopyTo(RightInflater, RightInflater.nodes.Count), node.Key);
                    }

                    if (mirrorNodes.Contains(node.Key))
                    {
                        RightInflater.AddNode(node.Value.GetCopyTo(RightInflater, RightInflater.nodes.Count), node.Key);
                    }
                }

                LeftInflater.Build();
                RightInflater.Build();
            }

            /// <summary>
            /// Each of the three lists ignores the item if it does not hold it.
            /// </summary>
            public override void ItemUpdated(object item)
            {
                base.ItemUpdated(item);
                LeftInflater.ItemUpdated(item);
                RightInflater.ItemUpdated(item);
            }

            public override void NodeChanged(string nodeKey = null)
            {
                base.NodeChanged(nodeKey);

                // Mirror nodes are refreshed on both panes.
                if (leftNodes.Contains(nodeKey) || mirrorNodes.Contains(nodeKey))
                {
                    LeftInflater.NodeChanged(nodeKey);
                }

                // The right pane owns every key not marked left, plus the mirror keys.
                if (!leftNodes.Contains(nodeKey) || mirrorNodes.Contains(nodeKey))
                {
                    RightInflater.NodeChanged(nodeKey);
                }
            }

            public override void Dispose()
            {
                base.Dispose();
                LeftInflater.Dispose();
                RightInflater.Dispose();
            }
        }

        /// <summary>
        /// Index is the node's position in its inflater's nodes list, and Count is how many entries
        /// it currently holds in the flat list. GetCopyTo makes a fresh node over the same source
        /// for another inflater.
        /// </summary>
        private interface INode : IEnumerable<object>, IDisposable
        {
            int Index { get; }

            int Count { get; }

            void OnChanged();

            INode GetCopyTo(ViewModelInflater anotherInflater, int index);
        }
    }
}
