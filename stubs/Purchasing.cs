// Stand-in for Unity IAP (UnityEngine.Purchasing) and the app store behind it. The store answers
// unpaid: every purchase fails and a restore finds nothing owned. Only a test's own call may set
// UnityPurchasing.pagoDePrueba to make it pay.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> todos = new();
		public Product WithID(string id) => todos.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}
	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection productos = new();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new();
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			productos.todos.Add(new Product { definition = new ProductDefinition { id = id } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static bool pagoDePrueba;
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var tienda = new Tienda(listener, builder.productos);
			// OnInitialized runs inside Initialize, before it returns. Unity IAP answers later,
			// once the store replies, so code placed after Initialize finds the store already set
			// up here.
			listener.OnInitialized(tienda, tienda);
		}
	}

	class Tienda : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener oyente;
		public ProductCollection products { get; }
		public Tienda(IStoreListener oyente, ProductCollection productos) => (this.oyente, products) = (oyente, productos);
		public void InitiatePurchase(Product product)
		{
			if (UnityPurchasing.pagoDePrueba) oyente.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else oyente.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
		public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
		public void RestoreTransactions(Action<bool> callback) => callback(true);
	}
}
