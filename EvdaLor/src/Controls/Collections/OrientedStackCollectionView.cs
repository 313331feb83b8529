/*
 * Shows each item of a bound UICollection as one view made from ItemTemplate, in a single line
 * whose direction follows the screen's orientation. OnCollectionChanged subscribes to the
 * collection's Changed event and hands current and later items to DisplayItem. DisplayItem creates
 * the view, binds it to the item and places it through DrawItem once a child size is known. Every
 * child gets the same slot size, measured from the first child with no limits and kept in
 * childSize, which OnSizeRequest, LayoutChildren and DrawItem share. Until that size is known, new
 * views are only added, and LayoutChildren places them later.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using EvdaLor.Mvvm;
using EvdaLor.Const;
using EvdaLor.Utils;
using System.Collections.Specialized;

namespace EvdaLor.Controls.Collections
{
    class OrientedStackCollectionView<T> : Layout<View>
    {
        /// <summary>
        /// Items that already have a view; DisplayItem skips any item found here, so an item held
        /// twice in the collection gets one view.
        /// </summary>
        HashSet<T> addedItems = new HashSet<T>();
        /// <summary>
        /// Slot size used for every child; zero until measured and not reset by Clear, so later
        /// items keep the first measured size.
        /// </summary>
        Size childSize = Size.Zero;
        /// <summary>
        /// Resolved once for all instances; GetOrientation reads its IsPortrait on every call.
        /// </summary>
        private static readonly IDeviceScreenManager Screen = DependencyService.Get<IDeviceScreenManager>();

        #region Public

        public OrientedStackCollectionView()
        {
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(UICollection<T>),
            typeof(OrientedStackCollectionView<T>),
            default(UICollection<T>),
            BindingMode.OneWay,
            propertyChanged: OnCollectionChanged);

        public double Spacing { get; set; } = General.Spacing;
        /// <summary>
        /// Stack direction used in landscape; GetOrientation uses the other direction in portrait.
        /// </summary>
        public StackOrientation LandscapeOrientation { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        public UICollection<T> ItemsSource
        {
            get { return (UICollection<T>)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// When children exist, the first child is measured with no limits, so the request ignores
        /// both constraints and depends only on childSize, Spacing and the child count.
        /// </summary>
        protected override SizeRequest OnSizeRequest(double widthConstraint, double heightConstraint)
        {
            if(childSize.IsZero && Children.Count > 0)
            {
                childSize = Children[0].GetSizeRequest(double.PositiveInfinity, double.PositiveInfinity).Request;
            }

            if (this.Children.Count > 0 && !childSize.IsZero)
            {
                if (GetOrientation() == StackOrientation.Vertical)
                {
                    // The last spacing is taken off. Example: three children 40 high with Spacing
                    // 10 ask for 3 * (40 + 10) - 10 = 140.
                    var height = Children.Count * (childSize.Height + Spacing) - Spacing;
                    return new SizeRequest(new Size(childSize.Width, height), new Size(childSize.Width, height));
                }

                var width = Children.Count * (childSize.Width + Spacing) - Spacing;
                return new SizeRequest(new Size(width, childSize.Height), new Size(width, childSize.Height));
            }

            // With no children or no measured size, falls back to the base request and passes the
            // vertical padding as the height constraint.
            return base.OnSizeRequest(widthConstraint, Padding.VerticalThickness);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // Orientation is read once per pass, and every child is placed in slot i, so a pass
            // after rotation moves all views to the new direction.
            var orientation = GetOrientation();

            // The child size is measured only once at least one child exists.
            if(childSize.IsZero && Children.Count > 0)
            {
                childSize = Children[0].GetSizeRequest(double.PositiveInfinity, double.PositiveInfinity).Request;
            }

            for (int i = 0; i < Children.Count; i++) 
            {
                DrawItem(this.Children[i], i, orientation);
            }
        }

        /// <summary>
        /// In portrait, LandscapeOrientation Vertical gives Horizontal and Horizontal gives
        /// Vertical; in landscape, LandscapeOrientation is returned as is.
        /// </summary>
        StackOrientation GetOrientation()
        {
            if (Screen.IsPortrait)
            {
                return LandscapeOrientation == StackOrientation.Vertical ? StackOrientation.Horizontal : StackOrientation.Vertical;
            }
            
            return LandscapeOrientation == StackOrientation.Vertical ? StackOrientation.Vertical : StackOrientation.Horizontal;
        }

        /// <summary>
        /// Runs when ItemsSource is set. Unhooks the old collection and removes its views before
        /// subscribing to the new one, so a replaced collection's events no longer reach this view;
        /// then shows the new collection's items in order.
        /// </summary>
        static void OnCollectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var container = (OrientedStackCollectionView<T>)bindable;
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
                var orientation = container.GetOrientation();
                for (int i = 0; i < newCollection.Count; i++)
                {
                    container.DisplayItem(newCollection[i], i, orientation);
                }
            }
        }

        /// <summary>
        /// Add shows the item at its collection index and Reset drops all views; actions with no
        /// case here change nothing.
        /// </summary>
        void OnCollectionContentChanged(T item, int index, NotifyCollectionChangedAction action)
        {
            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    DisplayItem(item, index, GetOrientation());
                    break;

                case NotifyCollectionChangedAction.Reset:
                    Clear();
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removes the view and the item from addedItems, so the same item can be
                    // added again later.
                    this.Children.RemoveAt(index);
                    addedItems.Remove(item);
                    break;
            }
        }

        /// <summary>
        /// Builds the view for one item and can be overridden to choose a view per item. The base
        /// ignores the item and needs ItemTemplate to be set first.
        /// </summary>
        protected virtual View GetChild(T item)
        {
            return (View)ItemTemplate.CreateContent();
        }
        #endregion

        #region Private

        void DisplayItem(T item, int index, StackOrientation orientation)
        {
            // HashSet.Add returns false for an item already shown, which ends the call without a
            // second view.
            if(!addedItems.Add(item))
            {
                return;
            }

            var child = GetChild(item);
            child.BindingContext = item;
            Children.Add(child);

            // Measures only after a layout pass has given this view a width and height; before
            // that, the new view waits for LayoutChildren.
            if (childSize.IsZero && Width > 0 && Height > 0)
            {
                childSize = Children[0].GetSizeRequest(double.PositiveInfinity, double.PositiveInfinity).Request;
            }

            if (childSize.IsZero)
            {
                return;
            }

            // The collection index, not the position in Children, picks the slot.
            DrawItem(child, index, orientation);
        }

        void DrawItem(View item, int index, StackOrientation orientation)
        {
            // Padding plus index whole slots along the direction. Example: horizontal, index 2,
            // width 80, Spacing 10 gives x = Padding.Left + 180.
            double x = Padding.Left;
            double y = Padding.Top;

            if (orientation == StackOrientation.Vertical)
            {
                y += index * (childSize.Height + Spacing);
            }
            else
            {
                x += index * (childSize.Width + Spacing);
            }

            // Places the child in its slot and applies the child's own layout options within that
            // region.
            Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(item, new Rectangle(x, y, childSize.Width, childSize.Height));
        }

        /// <summary>
        /// A new addedItems lets earlier items be shown again; childSize is kept.
        /// </summary>
        void Clear()
        {
            Children.Clear();
            addedItems = new HashSet<T>();
        }
        #endregion
    }
}
