/*
 * Shows each item of a bound UICollection as one view made from ItemTemplate, stacked at equal
 * steps in the fixed direction given by Orientation. OnCollectionChanged subscribes to the
 * collection's Changed event and passes items to DisplayItem. DisplayItem creates and binds a
 * view, then places it through DrawItem once childSize is known. childSize is measured from one
 * child through RequestChildSize, bounded across the stack and free along it, and is shared by
 * sizing and placement. Because of displayedItems, DrawItem places each view only once, and a
 * removal empties that set so the remaining views can move.
 */
using System;
using System.Collections.Generic;
using EvdaLor.Mvvm;
using System.Collections.Specialized;
using Xamarin.Forms;
using FFImageLoading.Forms;
using EvdaLor.Const;

namespace EvdaLor.Controls.Collections
{
    class StackCollectionView<T> : Layout<View>
    {
        /// <summary>
        /// Items that have a view; a duplicate item gets no second view.
        /// </summary>
        HashSet<T> addedItems = new HashSet<T>();
        /// <summary>
        /// Views already placed; LayoutChildren skips them.
        /// </summary>
        HashSet<View> displayedItems = new HashSet<View>();
        /// <summary>
        /// Shared slot size; zero until measured and kept across Clear.
        /// </summary>
        Size childSize = Size.Zero;

        #region Public

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(UICollection<T>),
            typeof(StackCollectionView<T>),
            default(UICollection<T>),
            BindingMode.OneWay,
            propertyChanged: OnCollectionChanged);

        public double Spacing { get; set; } = General.Spacing;
        /// <summary>
        /// Fixed stack direction; it also decides which side RequestChildSize leaves unbounded.
        /// </summary>
        public StackOrientation Orientation { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        public UICollection<T> ItemsSource
        {
            get { return (UICollection<T>)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        protected override SizeRequest OnSizeRequest(double widthConstraint, double heightConstraint)
        {
            // A positive WidthRequest or HeightRequest caps the constraint used to measure the
            // first child; the unset default of -1 fails this check.
            if (WidthRequest > 0)
            {
                widthConstraint = Math.Min(widthConstraint, WidthRequest);
            }
            if (HeightRequest > 0)
            {
                heightConstraint = Math.Min(heightConstraint, HeightRequest);
            }

            if(childSize.IsZero && Children.Count > 0)
            {
                childSize = RequestChildSize(this.Children[0], widthConstraint, heightConstraint).Request;
            }

            if (this.Children.Count > 0 && !childSize.IsZero)
            {
                if (Orientation == StackOrientation.Vertical)
                {
                    // Example: vertical, four children 30 high with Spacing 5 gives 4 * 35 - 5 =
                    // 135, at the child's width.
                    var height = Children.Count * (childSize.Height + Spacing) - Spacing;
                    return new SizeRequest(new Size(childSize.Width, height), new Size(childSize.Width, height));
                }

                var width = Children.Count * (childSize.Width + Spacing) - Spacing;
                // Neither size adds the padding; the layout adds it to both.
                return new SizeRequest(new Size(width, childSize.Height), new Size(width, childSize.Height));
            }

            // With no children or no measured size, falls back to the base request and passes the
            // vertical padding as the height constraint.
            return base.OnSizeRequest(widthConstraint, Padding.VerticalThickness);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // The child size is measured from the first child when there is one.
            if(childSize.IsZero && Children.Count > 0)
            {
                // Measures against the bounds of this pass. DrawItem skips views that were already
                // placed, so a later pass with new bounds leaves them where they are.
                childSize = RequestChildSize(Children[0], width, height).Request;
            }

            for (int i = 0; i < Children.Count; i++)
            {
                DrawItem(this.Children[i], i);
            }
        }

        /// <summary>
        /// Runs when ItemsSource is set. Unhooks and clears the old collection before subscribing
        /// to the new one, then shows its current items in order.
        /// </summary>
        static void OnCollectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var container = (StackCollectionView<T>)bindable;
            var oldCollection = (UICollection<T>)oldValue;
            var newCollection = (UICollection<T>)newValue;

            if (oldValue != null)
            {
                oldCollection.Changed -= container.OnCollectionContentChanged;
                container.Clear();
            }

            if (newValue != null)
            {
                newCollection.Changed += container.OnCollectionContentChanged;
                for (int i = 0; i < newCollection.Count; i++)
                {
                    container.DisplayItem(newCollection[i], i);
                }
            }
        }

        void OnCollectionContentChanged(T item, int index, NotifyCollectionChangedAction action)
        {
            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    DisplayItem(item, index);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    Clear();
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removes the view and the item, then places the remaining views again.
                    this.Children.RemoveAt(index);
                    addedItems.Remove(item);
                    // Emptying displayedItems lets DrawItem move every remaining view, so views
                    // after index move back one slot. With no measured size yet, they wait for
                    // LayoutChildren.
                    displayedItems.Clear();
                    if (!childSize.IsZero)
                    {
                        for (int i = 0; i < Children.Count; i++)
                        {
                            DrawItem(Children[i], i);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the view for one item and can be overridden to choose a view per item. The base
        /// ignores the item and needs ItemTemplate to be set.
        /// </summary>
        protected virtual View GetChild(T item)
        {
            return (View)ItemTemplate.CreateContent();
        }
        #endregion

        #region Private

        void DisplayItem(T item, int index)
        {
            if(!addedItems.Add(item))
            {
                return;
            }

            var child = GetChild(item);
            child.BindingContext = item;
            Children.Add(child);

            // Measures this child against the current bounds only after a layout pass has set
            // Width and Height.
            if (childSize.IsZero && Width > 0 && Height > 0)
            {
                childSize = RequestChildSize(child, Width, Height).Request;
            }

            if (childSize.IsZero)
            {
                return;
            }

            DrawItem(child, index);
        }

        /// <summary>
        /// Vertical bounds the width and leaves the height free; horizontal bounds the height and
        /// leaves the width free, so content sets the size along the stack.
        /// </summary>
        SizeRequest RequestChildSize(View view, double width, double height)
        {
            return Orientation == StackOrientation.Vertical ? view.GetSizeRequest(width, double.PositiveInfinity) : view.GetSizeRequest(double.PositiveInfinity, height);
        }

        void DrawItem(View item, int index)
        {
            // A view placed once returns here; only Remove or Clear, by emptying displayedItems,
            // lets it be placed again.
            if(!displayedItems.Add(item))
            {
                return;
            }

            double x = Padding.Left;
            double y = Padding.Top;

            if (Orientation == StackOrientation.Vertical)
            {
                y += index * (childSize.Height + Spacing);
            }
            else
            {
                x += index * (childSize.Width + Spacing);
            }
                       
            // Sets the bounds directly, with no regard to the child's own layout options.
            item.Layout(new Rectangle(x, y, childSize.Width, childSize.Height));
        }

        /// <summary>
        /// All three are emptied so the next collection starts fresh; childSize remains.
        /// </summary>
        void Clear()
        {
            Children.Clear();
            displayedItems = new HashSet<View>();
            addedItems = new HashSet<T>();
        }
        #endregion
    }
}
