/*
 * Lays out the items of a bound sequence side by side in a single-row Grid, giving each item its
 * own star-width column so all items share the width equally. Replacing ItemsSource moves the
 * collection-changed subscription from the old source to the new one and rebuilds every cell. Add
 * events append cells, while any other change clears the grid and rebuilds it from the current
 * source. CreateControl assigns a view's column and adds that column's definition together, so the
 * column count always matches the number of children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
    public class EquidistantItemsView : ContentView
    {
        /// <summary>
        /// The single-row grid that holds one child per item.
        /// </summary>
        private Grid panel;

        public EquidistantItemsView()
        {
            Content = panel = new Grid() { ColumnSpacing = 0, Padding = new Thickness(0), RowSpacing = 0 };
        }

        /// <summary>
        /// The property-changed callback sends every assignment, including null, to
        /// OnItemsSourceChanged.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            propertyName: nameof(ItemsSource),
            returnType: typeof(IEnumerable<object>),
            declaringType: typeof(EquidistantItemsView),
            defaultValue: new List<object>(),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: ItemsSourceChanged);

        /// <summary>
        /// CreateContent is called on this for each item, so it must be set before any items
        /// arrive.
        /// </summary>
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Источник данных списка.
        /// </summary>
        public IEnumerable<object> ItemsSource
        {
            get { return (IEnumerable<object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var sl = (EquidistantItemsView)bindable;
            sl.OnItemsSourceChanged((IEnumerable<object>)oldValue, (IEnumerable<object>)newValue);
        }

        /// <summary>
        /// The old source is unsubscribed first so that a replaced collection no longer pushes
        /// changes into this panel.
        /// </summary>
        private void OnItemsSourceChanged(IEnumerable<object> oldValue, IEnumerable<object> newValue)
        {
            var incc = oldValue as INotifyCollectionChanged;
            if (incc != null)
                incc.CollectionChanged -= OnItemsCollectionChanged;
            incc = newValue as INotifyCollectionChanged;
            if (incc != null)
                incc.CollectionChanged += OnItemsCollectionChanged;
            
            // Column definitions are cleared along with the children, which resets indexing so the
            // first new item lands in column 0.
            panel.Children.Clear();
            panel.ColumnDefinitions.Clear();

            if (newValue == null)
                return;

            foreach (var item in newValue)
                panel.Children.Add(CreateControl(item));
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // For events that carry both lists, such as Replace, the counts must match or an
            // exception is thrown before any cells change.
            if (args.NewItems != null && args.OldItems != null && args.NewItems.Count != args.OldItems.Count)
                throw new ArgumentException("args.NewItems.Count != args.OldItems.Count");

            // Add appends new cells; every other change rebuilds all columns from the source.
            if(args.Action == NotifyCollectionChangedAction.Add)
                for (var i = 0; i < args.NewItems.Count; i++)
                    panel.Children.Add(CreateControl(args.NewItems[i]));
            else
            {
                // The rebuild reads ItemsSource rather than the event args, so Remove, Replace,
                // Move and Reset all end up mirroring the source's current contents.
                panel.Children.Clear();
                panel.ColumnDefinitions.Clear();     
                if (ItemsSource != null)
                    foreach (var item in ItemsSource)
                        panel.Children.Add(CreateControl(item));
            }
        }

        private View CreateControl(object viewModel)
        {
            var view = (View)ItemTemplate.CreateContent();
            // The column index is read before the definition is added. With three columns present,
            // the new view gets column 3 and a fourth column is then added.
            view.SetValue(Grid.ColumnProperty, panel.ColumnDefinitions.Count);
            panel.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            // The binding context is set after the template is inflated, so the template's
            // bindings resolve against this item.
            view.BindingContext = viewModel;
            return view;
        }
    }
}
