using UnityEngine;

/// <summary>Finds the scene's managers and the player, and keeps the coins and game-over state.</summary>
public static class GM {
	public enum Merchants {GooglePlay, BlackBerry}
	public static Merchants merchant = Merchants.GooglePlay;
	static GameObject deadPlayer;

	public static DisplayMessageToUser GetDisplayMessageToUser() {
		return Object.FindObjectOfType<DisplayMessageToUser>();
	}

	public static PauseHandler GetPauseHandler() {
		return Object.FindObjectOfType<PauseHandler>();
	}

	public static PoolingHandler GetPoolingHandler() {
		return Object.FindObjectOfType<PoolingHandler>();
	}

	public static SystemHandler GetSystemHandler() {
		return Object.FindObjectOfType<SystemHandler>();
	}

	public static DungeonKeysManager GetKeyManager() {
		return Object.FindObjectOfType<DungeonKeysManager>();
	}

	public static GameUIText GetGameUIText() {
		return Object.FindObjectOfType<GameUIText>();
	}

	public static LODInitializer GetLODInitializer() {
		return Object.FindObjectOfType<LODInitializer>();
	}

	public static MasterCamera GetMasterCamera() {
		return Object.FindObjectOfType<MasterCamera>();
	}

	public static GameObject GetPlayer() {
		return GameObject.FindWithTag("Player");
	}

	public static PlayerController GetPlayerController() {
		return GetPlayer().GetComponent<PlayerController>();
	}

	public static Camera GetMainCam() {
		return Camera.main;
	}

	public static Utils.SYSTEMCONTROLTYPE GetSystemControlType() {
		return (Utils.SYSTEMCONTROLTYPE)PlayerPrefs.GetInt("SystemControlType", 0);
	}

	public static void AddMoney(int amount, bool updateGoldCount) {
		string key = Utils.CURRENCYTYPE.COINS.ToString();
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
		if (updateGoldCount) {
			GetDisplayMessageToUser().UpdateGoldCount();
		}
	}

	public static void GameOver() {
		deadPlayer = GetPlayer();
		GetPlayerController().isControllable = false;
	}

	public static bool IsDead() {
		return deadPlayer != null && deadPlayer == GetPlayer();
	}

	public static bool IsDemo() {
		return Object.FindObjectOfType<PersistentData>().IsDemo();
	}

	public static Merchants GetMerchant() {
		return merchant;
	}

	public static void IAP_BuyGold1k() {
		AddMoney(1000, true);
	}

	public static void IAP_BuyGold5k() {
		AddMoney(5000, true);
	}

	public static void IAP_BuyGold10k() {
		AddMoney(10000, true);
	}

	public static void IAP_BuyGold25k() {
		AddMoney(25000, true);
	}

	public static void IAP_UnlockFullVersion() {
		Utils.UnlockFullVersion();
	}
}
