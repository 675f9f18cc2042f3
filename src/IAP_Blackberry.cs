using UnityEngine;
using System.Text;

public class IAP_Blackberry : MonoBehaviour
{
	public bool debugRemoveFullUpgrade = false;
	
	private bool localTesting = false; //Used to see if the BlackBerryIAP comes back as errors
	private string message = string.Empty;

    /// <summary>
    /// Use this function to verify if the game is in 
    /// local testing mode
    /// <para>Only use before the asset is packaged</para>
    /// </summary>
	
	private void Awake()
	{
		// Destroy removes this component only at the end of the frame, so the line below still
		// runs.
		Destroy(this);
		// localTesting is never set anywhere but here, so this always passes false.
		BlackBerryIAP.SetConnectionMode(localTesting);
	}
	
	private void Start()
	{
		CheckInventory();
	}

    /// <summary>
    /// Checks to see what items the player currently has
    /// </summary>
	
	public void CheckInventory()
	{
		Debug.Log("Checking Inventory");
		BlackBerryIAP.GetExistingPurchases();
	}

	
	/// <summary>
	/// Adds the purchased gold or unlocks the full version,
	/// depending on the purchased item.
	/// </summary>

	private void PurchaseSuccessful(BlackBerryIAP.PurchaseEventArgs args)
	{
		// Each SKU is checked on its own. A SKU that matches no item grants nothing.
		if(args.DigitalGoodSKU == Utils.GetIABItemName(Utils.IABItems.BUYGOLD1K))
		{
			GM.IAP_BuyGold1k();
		}
		if(args.DigitalGoodSKU == Utils.GetIABItemName(Utils.IABItems.BUYGOLD5K))
		{
			GM.IAP_BuyGold5k();
		}
		if(args.DigitalGoodSKU == Utils.GetIABItemName(Utils.IABItems.BUYGOLD10K))
		{
			GM.IAP_BuyGold10k();
		}
		
		if(args.DigitalGoodSKU == Utils.GetIABItemName(Utils.IABItems.BUYGOLD25K))
		{
			GM.IAP_BuyGold25k();
		}
		if (args.DigitalGoodSKU == Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE))
		{
			GM.IAP_UnlockFullVersion();
		}
	}

    /// <summary>
    /// Fail state of purchasing
    /// Displays information to the user
    /// </summary>

	private void PurchaseFailed(BlackBerryIAP.ErrorEventArgs args)
	{
		if( GM.GetDisplayMessageToUser() != null )
    		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get("PurchaseFailedTheErrorIs", "IAP_BlackberryPurchaseFailed") + "\r\n" + message, Utils.MESSAGESTYLE.EMOTIONCHANGE, 10.0f);
	}

    /// <summary>
    /// Loops through the objects on what the player has
    /// Then unlocks their game for them if applicable. 
    /// We don't send the unlock again, just activate the game.
    /// </summary>

	private void ExistingPurchasesSuccessful(BlackBerryIAP.ExistingPurchasesEventArgs args)
	{
		foreach (BlackBerryIAP.ExistingPurchase purchase in args.ExistingPurchases)
		{
			// Only the full upgrade is restored from existing purchases, and only while the game
			// is still the demo, so gold is never granted twice.
			if(purchase.DigitalGoodSku == Utils.GetIABItemName(Utils.IABItems.FULLUPGRADE) && GM.IsDemo())
			{
				Utils.UnlockFullVersion();
			}
		}
	}

    /// <summary>
    /// Error control and displaying to the logs on the status
    /// </summary>

	private void ExistingPurchasesFailed (BlackBerryIAP.ErrorEventArgs args)
	{
		// Both branches log errorText and requestId. Only the first line differs, and it marks a
		// user cancellation.
		StringBuilder sb = new StringBuilder();

		switch (args.Error)
		{
			default:
				sb.Append("Error while getting existing purchases.\n");
			    sb.AppendFormat("errorText:  {0}\n", args.ErrorText);
			    sb.AppendFormat("requestId:  {0}\n", args.RequestId);
				break;

			case BlackBerryIAP.ErrorCode.UserCancelled:
				sb.Append("User cancelled existing purchases query.\n");
			    sb.AppendFormat("errorText:  {0}\n", args.ErrorText);
			    sb.AppendFormat("requestId:  {0}\n", args.RequestId);
				break;
		}

		Debug.Log(sb.ToString());
	}

    // Standard item to remove events from our system

	private void OnDestroy()
	{
		// Removing a handler that was never added leaves a C# event unchanged.
		UnsubscribeEvents();
	}

    /// <summary>
    /// Subscribe events to the BlackberryIAP Model
    /// </summary>

	private void SubscribeEvents()
	{
		// These are static events, so handlers must come off when this object goes away, or they
		// keep calling into a destroyed component.
		BlackBerryIAP.PurchaseSuccessfulEvent += PurchaseSuccessful;
		BlackBerryIAP.PurchaseFailedEvent += PurchaseFailed;
		BlackBerryIAP.ExistingPurchasesSuccessfulEvent += ExistingPurchasesSuccessful;
		BlackBerryIAP.ExistingPurchasesFailedEvent += ExistingPurchasesFailed;
	}

    /// <summary>
    /// Remove the events from the BlackberryIAP Model
    /// </summary>

	private void UnsubscribeEvents()
	{
		BlackBerryIAP.PurchaseSuccessfulEvent -= PurchaseSuccessful;
		BlackBerryIAP.PurchaseFailedEvent -= PurchaseFailed;
		BlackBerryIAP.ExistingPurchasesSuccessfulEvent -= ExistingPurchasesSuccessful;
		BlackBerryIAP.ExistingPurchasesFailedEvent -= ExistingPurchasesFailed;
	}
}
