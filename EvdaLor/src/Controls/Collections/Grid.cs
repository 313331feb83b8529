using System;
using System.Collections;

using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
	public class GridView : View, IScrollable
	{
		public static readonly BindableProperty IsHorizontalProperty = BindableProperty.Create("IsHorizontal", typeof(bool), typeof(GridView), false);
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(ICollection), typeof(GridView));
		public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(GridView));
		public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create("RowSpacing", typeof(double), typeof(GridView), 0.0);
		public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create("ColumnSpacing", typeof(double), typeof(GridView), 0.0);
		/// <summary>
		/// Cells default to 100 by 100 and spacing defaults to 0.
		/// </summary>
		public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create("ItemWidth", typeof(double), typeof(GridView), 100.0);
		public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create("ItemHeight", typeof(double), typeof(GridView), 100.0);

		public event EventHandler<GridEventArgs<object>> ItemSelected;

		public GridView()
		{
			this.SelectionEnabled = false;
		}

		public ICollection ItemsSource
		{
			get { return (ICollection)this.GetValue(ItemsSourceProperty); }
			set { this.SetValue(ItemsSourceProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
			set { this.SetValue(ItemTemplateProperty, value); }
		}

		public double RowSpacing
		{
			get { return (double)this.GetValue(RowSpacingProperty); }
			set { this.SetValue(RowSpacingProperty, value); }
		}

		public double ColumnSpacing
		{
			get { return (double)this.GetValue(ColumnSpacingProperty); }
			set { this.SetValue(ColumnSpacingProperty, value); }
		}

		public double ItemWidth
		{
			get { return (double)this.GetValue(ItemWidthProperty); }
			set { this.SetValue(ItemWidthProperty, value); }
		}

		public double ItemHeight
		{
			get { return (double)this.GetValue(ItemHeightProperty); }
			set { this.SetValue(ItemHeightProperty, value); }
		}

		/// <summary>
		/// This is a plain property, not a bindable one, so bindings cannot target it. It is false
		/// until set.
		/// </summary>
		public bool SelectionEnabled { get; set; }

		public bool IsHorizontal
		{
			get { return (bool)GetValue(IsHorizontalProperty); }
			set { SetValue(IsHorizontalProperty, value); }
		}

		/// <summary>
		/// ItemTemplate must be set and must create a FastCell, or this call throws.
		/// </summary>
		public virtual FastCell CreateItemView(object bindigContext)
		{
			var view = (FastCell)this.ItemTemplate.CreateContent();
			view.BindingContext = bindigContext;
			return view;
		}

		/// <summary>
		/// The given sender is passed on as the event sender in place of this control.
		/// </summary>
		public void InvokeItemSelectedEvent(object sender, object item)
		{
			this.ItemSelected?.Invoke(sender, new GridEventArgs<object>(item));
		}
		
		public void ScrollToStart() { }
	}

	public class GridEventArgs<T> : EventArgs
	{
		public GridEventArgs(T value)
		{
			this.Value = value;
		}

		/// <summary>
		/// Value is set only by the constructor.
		/// </summary>
		public T Value { get; private set; }
	}
}
