// Stand-ins for Soomla's store: SoomlaStore (start-up and restoring purchases), StoreInfo (the registered
// catalogue), StoreInventory (balances, kept in a text file in the data folder) and StoreEvents. Billing
// cannot be had here: a market purchase is answered unpaid, unless a test switches the market to paid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Soomla.Store
{
	public class SoomlaStore
	{
		// Only tests set this: when true the market answers every purchase paid. Off by default; the
		// stand-in and the game never set it, and a new scene turns it off.
		public static bool MarketAnswersPaid;

		public static bool Initialize(IStoreAssets storeAssets)
		{
			string size = StoreInfo.Register(storeAssets);
			StoreInventory.Load();
			Console.WriteLine("[store] initialize: " + size);
			return true;
		}

		// Nothing was ever bought from a market here, so there is nothing to restore. The market answers as a
		// device's callbacks come back: started on the next frame, finished the frame after; it fails, as billing
		// is unavailable, unless a test has set MarketAnswersPaid.
		public static void RestoreTransactions()
		{
			Engine.answers.Add(() =>
			{
				Action started = StoreEvents.OnRestoreTransactionsStarted;
				if (started != null) started();
				Engine.answers.Add(() =>
				{
					bool success = MarketAnswersPaid;
					Console.WriteLine("[store] restore purchases: " + (success ? "nothing to restore" : "failed (billing unavailable)"));
					Action<bool> finished = StoreEvents.OnRestoreTransactionsFinished;
					if (finished != null) finished(success);
				});
			});
		}
	}

	public class StoreEvents
	{
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		// Never raised here: the stand-in has no store errors.
		public static Action<int> OnUnexpectedStoreError;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;

		static StoreEvents()
		{
			Engine.Resetting += Forget;
		}

		// A new scene drops every subscriber.
		static void Forget()
		{
			SoomlaStore.MarketAnswersPaid = false;
			OnRestoreTransactionsStarted = null;
			OnRestoreTransactionsFinished = null;
			OnUnexpectedStoreError = null;
			OnMarketPurchase = null;
			OnMarketPurchaseCancelled = null;
			OnCurrencyBalanceChanged = null;
			OnGoodBalanceChanged = null;
		}
	}

	public class StoreInfo
	{
		static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		static Dictionary<string, PurchasableVirtualItem> byProductId = new Dictionary<string, PurchasableVirtualItem>();
		static List<VirtualCategory> categories = new List<VirtualCategory>();

		static StoreInfo()
		{
			Engine.Resetting += Forget;
		}

		static void Forget()
		{
			items.Clear();
			byProductId.Clear();
			categories.Clear();
		}

		// Replaces the catalogue with the game's: each item by its item id, each market-priced item also by
		// its product id. Answers the catalogue's size.
		internal static string Register(IStoreAssets assets)
		{
			Forget();
			VirtualCurrency[] currencies = assets.GetCurrencies() ?? new VirtualCurrency[0];
			VirtualGood[] goods = assets.GetGoods() ?? new VirtualGood[0];
			VirtualCurrencyPack[] packs = assets.GetCurrencyPacks() ?? new VirtualCurrencyPack[0];
			VirtualCategory[] cats = assets.GetCategories() ?? new VirtualCategory[0];
			foreach (VirtualCurrency c in currencies) items[c.ItemId] = c;
			foreach (VirtualGood g in goods) Add(g);
			foreach (VirtualCurrencyPack p in packs) Add(p);
			categories.AddRange(cats);
			return "version " + assets.GetVersion() + ", " + currencies.Length + " currencies, " + goods.Length + " goods, "
				+ packs.Length + " currency packs, " + cats.Length + " categories";
		}

		static void Add(PurchasableVirtualItem item)
		{
			items[item.ItemId] = item;
			PurchaseWithMarket market = item.PurchaseType as PurchaseWithMarket;
			if (market != null) byProductId[market.MarketItem.productId] = item;
		}

		// The registered item, or null for an id the catalogue does not have.
		internal static VirtualItem Find(string itemId)
		{
			VirtualItem item;
			return itemId != null && items.TryGetValue(itemId, out item) ? item : null;
		}

		// Null (and a line saying so) when no registered item is sold as that product.
		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			PurchasableVirtualItem item;
			if (productId != null && byProductId.TryGetValue(productId, out item)) return item;
			Console.WriteLine("[store] no item is sold as product " + productId);
			return null;
		}
	}

	public class StoreInventory
	{
		static Dictionary<string, int> balances = new Dictionary<string, int>();
		static bool loaded;

		static StoreInventory()
		{
			Engine.Resetting += Forget;
		}

		// A new scene (and maybe a new data folder) drops the balances in memory; they load again from the
		// file at Initialize or at the first request, whichever comes first.
		static void Forget()
		{
			balances.Clear();
			loaded = false;
		}

		static string FilePath
		{
			get { return Application.persistentDataPath == null ? null : Path.Combine(Application.persistentDataPath, "SoomlaStore.txt"); }
		}

		// One item a line: the item id, a tab and the balance.
		internal static void Load()
		{
			balances.Clear();
			loaded = true;
			string path = FilePath;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int tab = line.IndexOf('\t');
				int n;
				if (tab > 0 && int.TryParse(line.Substring(tab + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
					balances[line.Substring(0, tab)] = n;
			}
		}

		static void Save()
		{
			string path = FilePath;
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, int> kv in balances)
				sb.Append(kv.Key).Append('\t').Append(kv.Value.ToString(CultureInfo.InvariantCulture)).Append('\n');
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(path, sb.ToString());
		}

		static int Held(string itemId)
		{
			if (!loaded) Load();
			int n;
			return itemId != null && balances.TryGetValue(itemId, out n) ? n : 0;
		}

		// An id the catalogue does not have answers its plain balance (0 if never given). A pack is never
		// held itself (it is opened into its good when given), so it answers 0.
		public static int GetItemBalance(string itemId)
		{
			if (StoreInfo.Find(itemId) is SingleUsePackVG) return 0;
			return Held(itemId);
		}

		public static void GiveItem(string itemId, int amount)
		{
			Action raise;
			Console.WriteLine("[store] " + Change(itemId, amount, out raise));
			if (raise != null) raise();
		}

		public static void TakeItem(string itemId, int amount)
		{
			Action raise;
			Console.WriteLine("[store] " + Change(itemId, -amount, out raise));
			if (raise != null) raise();
		}

		// Every item of this catalogue is priced with the market, so a purchase goes to billing, which
		// answers on the next frame, unpaid unless a test has set SoomlaStore.MarketAnswersPaid.
		public static void BuyItem(string itemId)
		{
			Engine.answers.Add(() => Buy(itemId));
		}

		static void Buy(string itemId)
		{
			PurchasableVirtualItem item = StoreInfo.Find(itemId) as PurchasableVirtualItem;
			if (item == null)
			{
				Console.WriteLine("[store] buy " + itemId + ": no such item in the catalogue, nothing bought");
				return;
			}
			PurchaseWithMarket market = item.PurchaseType as PurchaseWithMarket;
			if (market == null)
			{
				Console.WriteLine("[store] buy " + itemId + ": not sold through the market, nothing bought");
				return;
			}
			string request = "[store] buy " + itemId + " (" + market.MarketItem.MarketPriceAndCurrency + "): ";
			if (!SoomlaStore.MarketAnswersPaid)
			{
				Console.WriteLine(request + "purchase cancelled (billing unavailable)");
				Action<PurchasableVirtualItem> cancelled = StoreEvents.OnMarketPurchaseCancelled;
				if (cancelled != null) cancelled(item);
				return;
			}
			Action raise;
			Console.WriteLine(request + "paid, " + Change(itemId, 1, out raise));
			if (raise != null) raise();
			Action<PurchasableVirtualItem, string, Dictionary<string, string>> purchased = StoreEvents.OnMarketPurchase;
			if (purchased != null) purchased(item, "", new Dictionary<string, string>());
		}

		// Changes a balance by amount and saves it; answers what was done and sets raise to the balance
		// event to send. A pack changes its good by amount times its size; a lifetime good holds at most 1;
		// no balance goes below 0. An id the catalogue does not have keeps a plain balance and raises no
		// event (the game hands out a few such ids, e.g. "dive_30" and "team_null").
		static string Change(string itemId, int amount, out Action raise)
		{
			raise = null;
			string text = "";
			string heldId = itemId;
			int units = amount;
			VirtualItem item = StoreInfo.Find(itemId);
			SingleUsePackVG pack = item as SingleUsePackVG;
			if (pack != null)
			{
				text = itemId + " " + Signed(amount) + ": ";
				heldId = pack.goodItemId;
				units = amount * pack.amount;
				item = StoreInfo.Find(heldId);
			}
			int old = Held(heldId);
			int wanted = old + units;
			int balance = Math.Max(0, wanted);
			if (item is LifetimeVG) balance = Math.Min(1, balance);
			int change = balance - old;
			balances[heldId] = balance;
			Save();
			text += heldId + " " + Signed(units) + " = " + balance;
			if (wanted > balance) text += " (owned already)";
			else if (wanted < balance) text += " (cannot go below 0)";
			VirtualGood good = item as VirtualGood;
			VirtualCurrency currency = item as VirtualCurrency;
			if (good != null)
			{
				raise = () =>
				{
					Action<VirtualGood, int, int> handler = StoreEvents.OnGoodBalanceChanged;
					if (handler != null) handler(good, balance, change);
				};
			}
			else if (currency != null)
			{
				raise = () =>
				{
					Action<VirtualCurrency, int, int> handler = StoreEvents.OnCurrencyBalanceChanged;
					if (handler != null) handler(currency, balance, change);
				};
			}
			else if (item == null) text += " (not in the catalogue)";
			return text;
		}

		static string Signed(int n)
		{
			return (n >= 0 ? "+" : "") + n.ToString(CultureInfo.InvariantCulture);
		}
	}
}
