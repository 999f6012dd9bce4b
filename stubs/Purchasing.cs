// Stand-in for Unity IAP (UnityEngine.Purchasing), only what _Univerzalni_IAP calls. The store
// answers unpaid: a purchase fails and a restore restores nothing, unless a test's own call
// (Engine.MarkPaid) has marked the product paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { PaymentDeclined }

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreExtension { }

	public interface IGooglePlayStoreExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> products = new List<string>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(id); return this; }
	}

	public static class UnityPurchasing
	{
		internal static readonly HashSet<string> paid = new HashSet<string>();

		internal static void Reset() { paid.Clear(); }

		class Store : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
		{
			internal IStoreListener listener;
			internal List<string> products;

			static Product Product(string id) { return new Product { definition = new ProductDefinition { id = id } }; }

			public void InitiatePurchase(string productId)
			{
				// Answers inside the call, unlike Unity IAP, which reports the purchase result
				// later.
				if (products.Contains(productId) && paid.Contains(productId))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = Product(productId) });
				else listener.OnPurchaseFailed(Product(productId), PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (string id in products)
					if (paid.Contains(id)) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = Product(id) });
				callback(true);
			}
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			// OnInitialized runs before Initialize returns and never fails here, unlike Unity IAP,
			// which initializes asynchronously and may report a failure.
			listener.OnInitialized(store, store);
		}
	}
}
