using UnityEngine;

/// <summary>
/// init must be called first. Until GPaymnetManagerExample.isInited is true, every method only
/// shows an error dialog.
/// </summary>
public class BillingScript : MonoBehaviour {

	void Start () {
		init ();
	}

	public void init(){
		GPaymnetManagerExample.init ();
	}


	public void SuccsesPurchase(){
		//проверяем, проинициализирован ли GPaymnetManager выше.
		//если да, то можем работать с биллингом
		//если нет, то надо подождать сообщения с сервиса биллинга или вообще не доступно покупать
		if(GPaymnetManagerExample.isInited) {
			Singleton<AndroidInAppPurchaseManager>.instance.purchase("no_ads");

		} else {
			AndroidMessage.Create("Error", "Wait, not yet inited");
		}
	}

	/// <summary>
	/// Requests the same "no_ads" purchase as SuccsesPurchase.
	/// </summary>
	public void FailPurchase(){
		//проверяем, проинициализирован ли GPaymnetManager выше.
		//если да, то можем работать с биллингом
		//если нет, то надо подождать сообщения с сервиса биллинга или вообще не доступно покупать
		if(GPaymnetManagerExample.isInited) {
			Singleton<AndroidInAppPurchaseManager>.instance.purchase("no_ads");
		} else {
			AndroidMessage.Create("Error", "Wait, not yet inited");
		}
	}

	public void ConsumeProduct() {
		//проверяем, проинициализирован ли GPaymnetManager выше.
		//если да, то можем работать с биллингом
		//если нет, то надо подождать сообщения с сервиса биллинга или вообще не доступно покупать
		if(GPaymnetManagerExample.isInited) {
			// Consuming is only attempted when the inventory shows "no_ads" as owned.
			if(Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("no_ads")) {
				GPaymnetManagerExample.consume("no_ads");
			} else {
				AndroidMessage.Create("Error", "You do not own product to consume it");
			}	
		} else {
			AndroidMessage.Create("Error", "Wait, not yet inited");
		}
	}
}
