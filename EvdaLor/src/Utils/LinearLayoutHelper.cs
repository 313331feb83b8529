/*
 * Divides a total length into consecutive slots along one axis. Items and spacers are added in
 * order, with a fixed size or as Star. Build gives each Star an equal share of the space the fixed
 * nodes leave, then assigns offsets. Built positions can be read back directly, or queued as
 * rectangles and applied later with DoForArranged.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    public class LinearLayoutHelper
    {
        /// <summary>
        /// NaN marks a slot that shares the leftover space. IsStar must test with IsNaN, because
        /// NaN never equals itself.
        /// </summary>
        public const double Star = double.NaN;
        private Dictionary<object, Position> result;
        private readonly List<SizeNode> nodes;
        private List<ArrangedView> arrangedView = new List<ArrangedView>();

        public LinearLayoutHelper()
        {
            nodes = new List<SizeNode>();
        }

        public LinearLayoutHelper AddItem(object key, double size = Star)
        {
            // Nodes cannot be added after Build.
            if (result != null)
                throw new InvalidOperationException("Container has already builded");
            nodes.Add(new SizeNode(nodes.Count, size, key));
            return this;
        }

        public LinearLayoutHelper AddSpacing(double size)
        {
            if (result != null)
                throw new InvalidOperationException("Container has already builded");
            // A spacer has no key. It takes up room but gets no position.
            nodes.Add(new SizeNode(nodes.Count, size));
            return this;
        }

        public LinearLayoutHelper Build(double totalSize, double padding = 0, double spacing = 0)
        {
            // The budget counts both paddings, every fixed size, and one spacing after each node.
            // The last spacing is taken off below, giving n-1 gaps for n nodes.
            double allNodeSize = padding * 2;
            var starNodeIndex = new List<SizeNode>();
            result = new Dictionary<object, Position>();

            foreach (var node in nodes)
            {
                if (IsStar(node.Size))
                    starNodeIndex.Add(node);
                else
                    allNodeSize += node.Size;
                allNodeSize += spacing;
            }
            allNodeSize -= spacing;

            // Worked example with totalSize 100, padding 5 and spacing 2, for A (20), B (star) and
            // C (star). The budget is 10+22+2+2-2 = 34, so B and C get 33 each. The offsets come
            // out as A at 5, B at 27 and C at 62, and C ends at 95.
            foreach (var index in starNodeIndex)
                nodes[index.Index] = new SizeNode(index.Index, (totalSize - allNodeSize) / starNodeIndex.Count, index.Key);

            // The full padding is used as the start offset, matching the size budget above, which
            // reserved the full padding on both sides.
            double nextOffset = padding;
            foreach (var node in nodes)
            {
                var nodeSize = node.Size;
                // A keyed node is added to a dictionary. A key used twice throws
                // ArgumentException.
                if (node.Key != null)
                    result.Add(node.Key, new Position(nextOffset, nodeSize));
                nextOffset += nodeSize + spacing;
            }
            return this;
        }

        public Position GetPosition(object key)
        {
            if (result == null)
                throw new InvalidOperationException("Contaier has not builded");
            // Asking before Build, or for a key never added, throws InvalidOperationException.
            if (result.ContainsKey(key))
                return result[key];
            throw new InvalidOperationException("Element has not added");
        }

        public Rectangle HorizontalRect(object key, double y, double height)
        {
            // These helpers index the result directly. Build must have run first, and an unknown
            // key throws KeyNotFoundException.
            var position = result[key];
            return new Rectangle(position.Offset, y, position.Size, height);
        }

        public Rectangle VerticalRect(object key, double x, double width)
        {
            var position = result[key];
            return new Rectangle(x, position.Offset, width, position.Size);
        }

        public void ArrangeHorizontalRect(object key, double y, double height)
        {
            var position = result[key];
            // Rectangles are only recorded here. DoForArranged applies them later in the order
            // they were arranged.
            arrangedView.Add(new ArrangedView(key, new Rectangle(position.Offset, y, position.Size, height)));
        }

        public void ArrangeVerticalRect(object key, double x, double width)
        {
            var position = result[key];
            arrangedView.Add(new ArrangedView(key, new Rectangle(x, position.Offset, width, position.Size)));
        }

        public void DoForArranged<T>(Action<T, Rectangle> action)
        {
            foreach (var view in arrangedView)
            {
                // Every arranged key is cast to T, so all of them must be of that type. Otherwise
                // InvalidCastException is thrown.
                var item = (T) view.View;
                action(item, view.Rect);
            }
        }

        private bool IsStar(double size)
        {
            return double.IsNaN(size);
        }

        public struct Position
        {
            public double Offset;
            public double Size;

            public Position(double offset, double size)
            {
                Offset = offset;
                Size = size;
            }
        }

        private struct SizeNode
        {
            public readonly int Index;
            public readonly double Size;
            public readonly object Key;

            public SizeNode(int index, double size, object key = null)
            {
                Index = index;
                Size = size;
                Key = key;
            }
        }

        private class ArrangedView
        {
            public readonly object View;
            public readonly Rectangle Rect;

            public ArrangedView(object view, Rectangle rect)
            {
                View = view;
                Rect = rect;
            }
        }
    }
}
