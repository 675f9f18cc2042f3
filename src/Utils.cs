using UnityEngine;

/// <summary>Shared enums and settings, and the saved progress kept in PlayerPrefs.</summary>
public static class Utils {
	public enum SCENENAMES {KEYSOFNINE, MAINMENU}
	public enum MESSAGESTYLE {EMOTIONCHANGE, STORY, LOOT, QUESTITEMPICKUP, QUESTCOMPLETE, QUESTITEMREQUIRED}
	public enum AUDIO_GROUPS {AttackLurk, ButtonInventorySounds, DoorLockedSounds, DoorMagicLockedSounds, DoorMagicOpenSounds, DoorOpenSounds, GateClose, GateOpen, KeyChestSounds, LootChestSoundsEmpty, MasterChestSounds, MultiChoiceSelection, MultiCoins, PageTurn, PotionHealthSounds}
	public enum CHECKPOINT {CHECKPOINT1, CHECKPOINT2, CHECKPOINT3}
	public enum CURRENCYTYPE {COINS}
	public enum IABItems {FULLUPGRADE, BUYGOLD1K, BUYGOLD5K, BUYGOLD10K, BUYGOLD25K}
	public enum SYSTEMCONTROLTYPE {Keyboard, TouchJoystick, TouchToMove}

	public const float defaultDisplayMessageTime = 5f;
	public static string googleIAPPublicKey = string.Empty;

	public static string GetSceneName(SCENENAMES scene) {
		switch (scene) {
		case SCENENAMES.KEYSOFNINE:
			return "KeysOfNine";
		default:
			return "MainMenu";
		}
	}

	public static bool IsInLayerMask(GameObject obj, LayerMask mask) {
		return (mask.value & (1 << obj.layer)) != 0;
	}

	public static string GetIABItemName(IABItems item) {
		return item.ToString().ToLowerInvariant();
	}

	public static string GetGoogleIAPPublicKey() {
		return googleIAPPublicKey;
	}

	public static void AddExtraLifeSingle() {
		PlayerPrefs.SetInt("ExtraLives", PlayerPrefs.GetInt("ExtraLives") + 1);
	}

	public static void SetPlayerCheckPoint(CHECKPOINT checkPoint) {
		PlayerPrefs.SetInt("CheckPoint", (int)checkPoint);
	}

	public static bool HasCurrency(CURRENCYTYPE type, int amount) {
		return PlayerPrefs.GetInt(type.ToString()) >= amount;
	}

	public static void UnlockFullVersion() {
		Object.FindObjectOfType<PersistentData>().isDemo = false;
	}
}
