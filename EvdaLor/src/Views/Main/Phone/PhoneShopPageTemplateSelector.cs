/*
 * Chooses the view template for each item of the phone shop list by the item's runtime type and,
 * for shelves, by shelf type and compactness. All shelf templates default to the same
 * SingleShelfView type but are separate settable properties.
 */
using Xamarin.Forms;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Widgets.Series;
using EvdaLor.Views.Widgets.General;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.DataModel;
using System.Collections.Generic;
using EvdaLor.Services;

namespace EvdaLor.Views.Main.Phone
{
	public class PhoneShopPageTemplateSelector : DataTemplateSelector
	{
		public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(FeaturedView));

		public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
		public DataTemplate ShelfDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));

		public DataTemplate ShelfPopularCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
		public DataTemplate ShelfPopularDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));

		public DataTemplate ShelfFriendsCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
		public DataTemplate ShelfFriendsDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));

		public DataTemplate SeriesShelfTemplate { get; set; } = new DataTemplate(typeof(SeriesShelfView));

		/// <summary>
		/// Checks run in order: featured widgets first, then shelves split into Popular, Friends
		/// and any other type, each compact or detailed as HelfHelper.IsCompactWidgets decides,
		/// then lists of IWidget as series shelves; anything else, null included, falls back to the
		/// featured template.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (item is FeaturedWidget)
				return FeaturedTemplate;

			var sheled = item as ShelfWidget;

			if (sheled != null)
			{
				if (sheled.ShelfType == ShelfType.Popular)
				{
					if (!HelfHelper.IsCompactWidgets(sheled))
						return ShelfPopularDetailsTemplate;
					return ShelfPopularCompactTemplate;
				}

				if (sheled.ShelfType == ShelfType.Friends)
				{
					if (!HelfHelper.IsCompactWidgets(sheled))
						return ShelfFriendsDetailsTemplate;
					return ShelfFriendsCompactTemplate;
				}

				if (!HelfHelper.IsCompactWidgets(sheled))
					return ShelfDetailsTemplate;
				return ShelfCompactTemplate;
			}

			if (item is IList<IWidget>)
				return SeriesShelfTemplate;
			
			return FeaturedTemplate;
		}
	}
}
