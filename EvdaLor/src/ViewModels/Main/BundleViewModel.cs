/*
 * Wraps a Bundle and, once SetPurchaseData runs, exposes the price, discount, tier and purchase
 * state taken from an InApp record. Before that call these hold null, 0 and false.
 */
using System.Windows.Input;
using EvdaLor.DataModel;

namespace EvdaLor.ViewModels.Main
{
	internal class BundleViewModel
	{
		public BundleViewModel(Bundle model)
		{
			Model = model;
		}

		public void SetPurchaseData(InApp inApp, bool isPurchased, ICommand purchaseCommand)
		{
			PurchaseCommand = purchaseCommand;
			Price = inApp.Price;
			Discount = inApp.Discount;
			IsPurchased = isPurchased;
			TierId = inApp.TierId;
		}

		public Bundle Model { get; }

		public string TierId { get; private set; }

		public bool IsPurchased { get; private set; }

		public int Discount { get; private set; }

		/// <summary>
		/// Built from the current Discount on each read; for example, Discount 25 gives "-25%".
		/// </summary>
		public string DiscountString => $"-{Discount}%";

		public string Price { get; private set; }

		public ICommand PurchaseCommand { get; private set; }
	}
}
