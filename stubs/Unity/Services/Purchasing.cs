// Stand-in for Unity IAP (not the real billing service): no store is reached and no payment is ever
// taken. UnityPurchasing.Initialize hands the listener a controller holding the products the
// builder named; they carry no real price (currency "XXX", the code for "no currency", price 0).
// Every purchase answers as unpaid: the listener's OnPurchaseFailed with PaymentDeclined.
// The one way to have a purchase approved is a test's own call to
// StandInStoreController.ApproveNextPurchaseForTest(); nothing else (no start option, setting,
// environment variable or date) does it, and neither the game nor the player calls it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum InitializationFailureReason
	{
		NoProductsAvailable
	}

	public enum PurchaseFailureReason
	{
		ProductUnavailable,
		PaymentDeclined
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public class ProductDefinition
	{
		public string id { get; private set; }

		internal ProductDefinition(string id)
		{
			this.id = id;
		}
	}

	public class ProductMetadata
	{
		public string isoCurrencyCode { get; internal set; }
		public decimal localizedPrice { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; internal set; }

		internal Product(string id, bool available)
		{
			definition = new ProductDefinition(id);
			metadata = new ProductMetadata {
				isoCurrencyCode = "XXX",
				localizedPrice = 0m
			};
			availableToPurchase = available;
		}
	}

	public class ProductCollection
	{
		private readonly List<Product> list = new List<Product>();

		internal void Add(Product product)
		{
			list.Add(product);
		}

		public Product WithID(string id)
		{
			foreach (Product product in list)
				if (product.definition.id == id)
					return product;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product product)
		{
			purchasedProduct = product;
		}
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule
	{
		private static readonly StandardPurchasingModule module = new StandardPurchasingModule();

		private StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance()
		{
			return module;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		private ConfigurationBuilder() { }

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product(id, true));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>Answers at once: OnInitialized with a controller holding the builder's products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.products.Count == 0)
			{
				Debug.Log("Billing: no products named; initialization failed");
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			StandInStoreController controller = new StandInStoreController(listener, builder.products);
			List<string> names = new List<string>();
			foreach (Product product in builder.products)
				names.Add(product.definition.id);
			Debug.Log("Billing: store ready (stand-in, no payments) with " + string.Join(", ", names));
			listener.OnInitialized(controller, new StandInExtensionProvider());
		}
	}

	internal class StandInExtensionProvider : IExtensionProvider
	{
	}

	/// <summary>
	/// The controller UnityPurchasing.Initialize hands out. A purchase is answered after
	/// ReplySeconds of game time when the listener is a MonoBehaviour (as a store's payment sheet
	/// would answer later), else at once.
	/// </summary>
	public class StandInStoreController : IStoreController
	{
		public const float ReplySeconds = 0.5f;

		// Only ApproveNextPurchaseForTest sets this.
		private static bool approveNext;

		/// <summary>
		/// For tests only: the next purchase (of any product) is approved once and the listener's
		/// ProcessPurchase is called instead of OnPurchaseFailed. The game and the player never call it.
		/// </summary>
		public static void ApproveNextPurchaseForTest()
		{
			approveNext = true;
		}

		private readonly IStoreListener listener;
		private readonly ProductCollection collection = new ProductCollection();

		internal StandInStoreController(IStoreListener listener, List<Product> products)
		{
			this.listener = listener;
			foreach (Product product in products)
				collection.Add(product);
		}

		public ProductCollection products { get { return collection; } }

		public void InitiatePurchase(Product product)
		{
			if (product == null || !product.availableToPurchase)
			{
				string id = product == null ? "(none)" : product.definition.id;
				Answer(() => {
					Debug.Log("Billing: purchase of " + id + " failed: ProductUnavailable");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				});
				return;
			}

			bool approved = approveNext;
			approveNext = false;
			Answer(() => {
				if (approved)
				{
					Debug.Log("Billing: purchase of " + product.definition.id + " approved by a test");
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					Debug.Log("Billing: purchase of " + product.definition.id + " declined: PaymentDeclined (stand-in, no payments)");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			});
		}

		private void Answer(Action answer)
		{
			MonoBehaviour behaviour = listener as MonoBehaviour;
			if (behaviour != null && behaviour.isActiveAndEnabled)
				behaviour.StartCoroutine(AnswerLater(answer));
			else
				answer();
		}

		private static IEnumerator AnswerLater(Action answer)
		{
			yield return new WaitForSeconds(ReplySeconds);
			answer();
		}
	}
}
