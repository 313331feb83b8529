using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
	public class FlipView : View
	{
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(FlipView), propertyChanged: ItemsSourceChanged, defaultBindingMode: BindingMode.OneWay);
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create("Orientation", typeof(ScrollOrientation), typeof(FlipView), ScrollOrientation.Horizontal);
		public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(FlipView));
		public static readonly BindableProperty PagerPositionProperty = BindableProperty.Create("PagerPosition", typeof(Point), typeof(FlipView), new Point(0.5, 0.8));
		public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create("SelectedIndex", typeof(int), typeof(FlipView), 0, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);
		public static readonly BindableProperty SelectedViewProperty = BindableProperty.Create("SelectedView", typeof(View), typeof(FlipView), null, BindingMode.OneWayToSource);
		public event EventHandler<IEnumerable<View>> ItemsChanged;
		public event EventHandler Tapped;

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
			set { this.SetValue(ItemsSourceProperty, value); }
		}

		public ScrollOrientation Orientation
		{
			get { return (ScrollOrientation)this.GetValue(OrientationProperty); }
			set { this.SetValue(OrientationProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
			set { this.SetValue(ItemTemplateProperty, value); }
		}

		public Point PagerPosition
		{
			get { return (Point)this.GetValue(PagerPositionProperty); }
			set { this.SetValue(PagerPositionProperty, value); }
		}

		public int SelectedIndex
		{
			get { return (int)this.GetValue(SelectedIndexProperty); }
			set { this.SetValue(SelectedIndexProperty, value); }
		}

		public View SelectedView
		{
			get { return (View)this.GetValue(SelectedViewProperty); }
			set { this.SetValue(SelectedViewProperty, value); }
		}

		public List<View> Items { get; set; }

		public void OnTapped()
		{
			this.Tapped?.Invoke(this, EventArgs.Empty);
		}

		private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = (FlipView)bindable;
			var index = (int)newValue;

			var children = view.Items;

			// Any index outside 0 to Count - 1, or a null Items, gives a null SelectedView.
			if (children != null && index < children.Count && index >= 0)
			{
				view.SelectedView = children[index];
			}
			else
			{
				view.SelectedView = null;
			}
		}

		private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = (FlipView)bindable;

			view.CalcChild();
		}

		/// <summary>
		/// Rebuilds one view per item from ItemTemplate. Only ItemsSource changes call this, so a
		/// later ItemTemplate change does not rebuild.
		/// </summary>
		private void CalcChild()
		{
			var children = new List<View>();
			// Forcing an out-of-range index clears SelectedView and makes the later reset to 0 a
			// real change, so the change handler runs even if the index was already 0.
			this.SelectedIndex = int.MaxValue;

			// On this early return SelectedIndex stays int.MaxValue and Items keeps the previous
			// list.
			if (this.ItemsSource == null || this.ItemTemplate == null)
			{
				return;
			}

			foreach (var item in this.ItemsSource)
			{
				var child = (View)this.ItemTemplate.CreateContent();
				child.BindingContext = item;
				children.Add(child);
				child.Parent = this;
			}

			// Items must be assigned before SelectedIndex so the change handler resolves
			// SelectedView from the new list. With an empty source, index 0 is out of range and
			// SelectedView stays null.
			this.Items = children;
			this.SelectedIndex = 0;
			this.ItemsChanged?.Invoke(this, this.Items);
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			if (this.Items == null)
			{
				return;
			}

			// Every page is laid out at the origin with the control's full size.
			foreach (var child in this.Items)
			{
				child.Layout(new Rectangle(0, 0, width, height));
			}
		}
	}
}
