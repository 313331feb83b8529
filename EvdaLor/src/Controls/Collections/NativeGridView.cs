/*
 * Holds the item size, spacing, orientation, padding and header settings, plus a bindable list,
 * for a grid of items. None of these values are used for drawing or layout here; they are left for
 * a platform renderer to read.
 */
using System.Collections.Generic;
using Xamarin.Forms;


namespace EvdaLor.Controls.Collections
{ 
    public class NativeGridView<T> : View, IScrollable
    {      
        /// <summary>
        /// Defaults are 100 by 100 item cells with 5 units between columns and between rows.
        /// </summary>
        public double ItemWidth { get; set; } = 100;
        public double ItemHeight { get; set; } = 100;
        public double ColumnSpacing { get; set; } = 5;
        public double RowSpacing { get; set; } = 5;

        public NativeGridView()
        {
            HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.Start;         
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList<T>), typeof(NativeGridView<T>));

        public IList<T> ItemsSource
        {
            get { return (IList<T>) GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

		public bool IsHorizontal { get; set; }   
        
        public Thickness Padding { get; set; }

        public bool UsePadding { get; set; }

        private View header;
        public View Header
        {
            get { return header; }
            set
            {
                header = value;
                if (header == null)
                    return;
                // The binding context is copied at assignment because OnBindingContextChanged only
                // updates the header on later changes.
                header.Parent = this;
                header.BindingContext = this.BindingContext;
            }
        }

        /// <summary>
        /// Keeps an assigned header bound to the same context as this view whenever that context
        /// changes.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (Header != null)
                Header.BindingContext = this.BindingContext;
        }

        public void ScrollToStart()
        {
        }
    }	
}
