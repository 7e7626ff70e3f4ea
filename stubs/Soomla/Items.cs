// Stand-ins for Soomla's catalogue types: the virtual items a game declares (currencies, goods, packs and
// categories), how an item is paid for (only with the market here) and the catalogue interface the game
// implements. They hold what the game gives them; the store (Store.cs) keeps balances and sells them.
using System.Collections.Generic;
using System.Globalization;

namespace Soomla
{
	// The scripts name this namespace in using lines; C# needs a type in it for the line to compile.
	static class NamespaceMarker { }
}

namespace Soomla.Store
{
	// The catalogue a game hands to SoomlaStore.Initialize.
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		internal readonly string name;
		internal readonly string description;

		protected VirtualItem(string name, string description, string itemId)
		{
			this.name = name;
			this.description = description;
			ItemId = itemId;
		}

		public string ItemId { get; private set; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}

		public PurchaseType PurchaseType { get; private set; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	// A pack of currency bought with money. The game's catalogue has none, so nothing more is kept for it:
	// the store registers it like any purchasable item and, if given, keeps a plain balance under its id.
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		internal VirtualCurrencyPack(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	// A good used up one at a time: its balance is a count.
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	// A good owned for ever once had: its balance is 0 or 1.
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	// A pack is not held itself: each one given adds amount units of the single-use good goodItemId.
	public class SingleUsePackVG : VirtualGood
	{
		internal readonly string goodItemId;
		internal readonly int amount;

		public SingleUsePackVG(string goodItemId, int amount, string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			this.goodItemId = goodItemId;
			this.amount = amount;
		}
	}

	public class VirtualCategory
	{
		internal readonly string name;
		internal readonly List<string> goodItemIds;

		public VirtualCategory(string name, List<string> goodItemIds)
		{
			this.name = name;
			this.goodItemIds = goodItemIds;
		}
	}

	public abstract class PurchaseType { }

	// Paid with real money through the platform's billing, as the product productId.
	public class PurchaseWithMarket : PurchaseType
	{
		public PurchaseWithMarket(string productId, double price)
		{
			MarketItem = new MarketItem(productId, price);
		}

		public MarketItem MarketItem { get; private set; }
	}

	// A product in the platform's store. No market answers here, so the price shown is the catalogue's, in dollars.
	public class MarketItem
	{
		internal readonly string productId;
		internal readonly double price;

		internal MarketItem(string productId, double price)
		{
			this.productId = productId;
			this.price = price;
		}

		public string MarketPriceAndCurrency
		{
			get { return "$" + price.ToString("0.00", CultureInfo.InvariantCulture); }
		}
	}
}
