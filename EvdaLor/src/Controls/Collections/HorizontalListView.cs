#region using

using System.Collections;
using System.Collections.Generic;

using Xamarin.Forms;

#endregion

namespace EvdaLor.Controls.Collections
{
	internal class HorizontalListView : View
	{
		/// <summary>
		/// Only ItemsSource is bindable. The layout settings below are plain properties, so they
		/// raise no change notification. HasLeftRightOffset defaults to true.
		/// </summary>
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(HorizontalListView), null);

		public bool HasLeftRightOffset { get; set; } = true;

		public double ItemWidth { get; set; }

		public double ItemHeight { get; set; }

		public double RowSpacing { get; set; }

		public double ColumnSpacing { get; set; }

		public DataTemplate ItemTemplate { get; set; }

		public CellType CellType { get; set; }

		public IList ItemsSource
		{
			get { return (IList)this.GetValue(ItemsSourceProperty); }
			set { this.SetValue(ItemsSourceProperty, value); }
		}
	}
}
