/*
 * Shows each item of a bound UICollection as one view in a grid of Columns columns, filled row by
 * row. Items reach DisplayItem from OnCollectionChanged and from the collection's Changed event.
 * DisplayItem creates and binds a view, then places it through DrawItem once childSize is known.
 * childSize comes from measuring one child at a column's share of the width and is used for every
 * cell. displayedItems keeps any view from being placed twice.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using EvdaLor.Mvvm;
using EvdaLor.Const;
using System.Collections.Specialized;

namespace EvdaLor.Controls.Collections
{
    class TableCollectionView<T> : Layout<View>
    {
        /// <summary>
        /// Cell size for every child; measured once and kept across Clear.
        /// </summary>
        Size childSize = Size.Zero;
        HashSet<View> displayedItems = new HashSet<View>();
        HashSet<T> addedItems = new HashSet<T>();

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(UICollection<T>),
            typeof(TableCollectionView<T>),
            default(UICollection<T>),
            BindingMode.OneWay,
            propertyChanged: OnCollectionChanged);

        public double Spacing { get; set; } = General.Spacing;
        /// <summary>
        /// Must be at least 1, since the integer division and remainder in OnSizeRequest and
        /// DrawItem throw on zero.
        /// </summary>
        public int Columns { get; set; } = 3;

        public TableCollectionView()
        {
            // The default template makes a Label for each item, so the grid works with no template
            // set.
            ItemTemplate = new DataTemplate(typeof(Label));
        }

        public DataTemplate ItemTemplate { get; set; }

        public UICollection<T> ItemsSource
        {
            get { return (UICollection<T>)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        protected override SizeRequest OnSizeRequest(double widthConstraint, double heightConstraint)
        {
            if (WidthRequest > 0)
            {
                widthConstraint = Math.Min(widthConstraint, WidthRequest);
            }

            // Measures only with a finite width, because the column width is derived from it; with
            // an infinite width and no size yet, the base request is used.
            if(childSize.IsZero && Children.Count > 0 && !double.IsPositiveInfinity(widthConstraint))
            {
                childSize = RequestChildSize(Children[0], widthConstraint).Request;
            }

            if (this.Children.Count > 0 && !childSize.IsZero)
            {
                // The row count is Children.Count divided by Columns, rounded up. Example: 7
                // children in 3 columns gives 2 with remainder 1, so 3 rows and a height of 3 * h
                // + 2 * Spacing.
                int rows = Children.Count / Columns;
                if(Children.Count % Columns != 0)
                {
                    rows++;
                }

                var height = rows * childSize.Height + (rows - 1) * Spacing;

                // Asks for the whole width constraint, so the grid fills the width it is offered.
                return new SizeRequest(new Size(widthConstraint, height), new Size(widthConstraint, height));
            }

            return base.OnSizeRequest(widthConstraint, Padding.VerticalThickness);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (childSize.IsZero && Children.Count > 0)
            {
                childSize = RequestChildSize(Children[0], width).Request;
            }

            for (int i = 0; i < Children.Count; i++)
            {
                DrawItem(this.Children[i], i);
            }
        }

        static void OnCollectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var container = (TableCollectionView<T>)bindable;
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

        /// <summary>
        /// Add places the item at its index and Reset removes everything; any other action throws,
        /// so the collection may only grow or be reset.
        /// </summary>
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

                default:
                    throw new NotImplementedException("only add supported");
            }
        }

        protected virtual View GetChild(T item)
        {
            return (View)ItemTemplate.CreateContent();
        }

        void DisplayItem(T item, int index)
        {
            if (!addedItems.Add(item))
            {
                return;
            }

            var child = GetChild(item);
            child.BindingContext = item;
            Children.Add(child);

            if (childSize.IsZero && Width > 0)
            {
                childSize = RequestChildSize(child, Width).Request;
            }

            if (childSize.IsZero)
            {
                return;
            }

            // The collection index sets the cell, row by row.
            DrawItem(child, index);
        }

        SizeRequest RequestChildSize(View view, double width)
        {
            // Column width example: width 320, Spacing 10 and 3 columns give (320 - 20) / 3 = 100;
            // the height is left free.
            return view.GetSizeRequest((width - (Columns - 1) * Spacing) / Columns, double.PositiveInfinity);
        }
        
        void DrawItem(View item, int index)
        {
            if (!displayedItems.Add(item))
            {
                return;
            }

            // Example with 3 columns: index 4 is row 1, column 1, so x = childSize.Width + Spacing
            // + Padding.Left.
            int col = index % Columns;
            int row = index / Columns;

            double x = col * childSize.Width + col * Spacing + Padding.Left;
            double y = row * childSize.Height + row * Spacing + Padding.Top;

            // Applies the child's own layout options within its cell.
            Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(item, new Rectangle(x, y, childSize.Width, childSize.Height));
        }

        /// <summary>
        /// Fresh sets let earlier items and views be shown again; childSize remains.
        /// </summary>
        void Clear()
        {
            Children.Clear();
            displayedItems = new HashSet<View>();
            addedItems = new HashSet<T>();
        }
    }
}
