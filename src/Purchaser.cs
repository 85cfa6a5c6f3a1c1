/*
 * Registers the gem pack as consumable, and the two packs and every id in personajes as
 * non-consumable, with Unity IAP at Start. Purchases can begin only after OnInitialized has stored
 * the controller, and ProcessPurchase grants each result by its product id. Gems go into
 * MasterCore.misDiam and are saved under "Piedras"; packs and characters are passed to
 * SwipeCS3D.instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app store: the gem pack, the two character packs and the characters for sale, under the ids
/// that SwipeCS3D.miconvert makes.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
	public string idGemas="gemas";
	public int cuantasGemas=100;
	public List<string> personajes=new List<string>();
	IStoreController miTienda;
	IExtensionProvider misExtensiones;

	void Start()
	{
		var builder=ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(idGemas,ProductType.Consumable);
		builder.AddProduct("minepack",ProductType.NonConsumable);
		builder.AddProduct("starspack",ProductType.NonConsumable);
		foreach(string id in personajes)
		{
			builder.AddProduct(id,ProductType.NonConsumable);
		}
		UnityPurchasing.Initialize(this,builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		miTienda=controller;
		misExtensiones=extensions;
	}

	public void BuyConsumable()
	{
		// The gem pack shares this path; it stays consumable because of how it was registered at
		// Start.
		BuyNonConsumable(idGemas);
	}

	public void BuyNonConsumable(string id)
	{
		// Needs miTienda, so this only works after OnInitialized.
		Product producto=miTienda.products.WithID(id);
		if(producto==null||!producto.availableToPurchase)
		{
			Debug.Log("No esta a la venta: "+id);
			return;
		}
		miTienda.InitiatePurchase(producto);
	}

	public void RestorePurchases()
	{
		misExtensiones.GetExtension<IAppleExtensions>().RestoreTransactions(ok=>Debug.Log("Restaurar: "+ok));
	}

	/// <summary>
	/// Grants what was paid: gems, a pack's characters, or the character in the carousel's centre.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		string id=args.purchasedProduct.definition.id;
		if(id==idGemas)
		{
			// For example, 250 stored gems plus 100 gives 350, saved at once.
			MasterCore.misDiam+=cuantasGemas;
			PlayerPrefs.SetInt("Piedras",MasterCore.misDiam);
		}
		else if(id=="minepack"||id=="starspack")
		{
			SwipeCS3D.instance.LiberaPack(true,id);
		}
		else
		{
			SwipeCS3D.instance.Libera(true);
		}
		// Complete tells IAP that the grant is finished, so it does not deliver the purchase
		// again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Compra fallida "+product.definition.id+": "+reason);
	}
}
