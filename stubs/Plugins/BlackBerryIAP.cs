// Stand-in for the BlackBerry World billing plug-in: a store where nothing has been paid for.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BlackBerryIAP {
	public static event Action<PurchaseEventArgs> PurchaseSuccessfulEvent;
	public static event Action<ErrorEventArgs> PurchaseFailedEvent;
	public static event Action<ExistingPurchasesEventArgs> ExistingPurchasesSuccessfulEvent;
	public static event Action<ErrorEventArgs> ExistingPurchasesFailedEvent;
	public static bool? connectionMode { get; private set; }

	static BlackBerryIAP() {
		EngineHost.WorldReset += () => {
			connectionMode = null;
			PurchaseSuccessfulEvent = null;
			PurchaseFailedEvent = null;
			ExistingPurchasesSuccessfulEvent = null;
			ExistingPurchasesFailedEvent = null;
		};
	}

	public static void SetConnectionMode(bool localTesting) {
		connectionMode = localTesting;
	}

	public static void GetExistingPurchases() {
		ExistingPurchasesSuccessfulEvent?.Invoke(new ExistingPurchasesEventArgs());
	}

	public class PurchaseEventArgs {
		public string DigitalGoodSKU;
	}

	public enum ErrorCode {UserCancelled}

	public class ErrorEventArgs {
		public ErrorCode Error;
		public string ErrorText;
		public string RequestId;
	}

	public class ExistingPurchasesEventArgs {
		public List<ExistingPurchase> ExistingPurchases = new List<ExistingPurchase>();
	}

	public class ExistingPurchase {
		public string DigitalGoodSku;
	}
}
