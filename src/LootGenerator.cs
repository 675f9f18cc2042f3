/*
 * Chest that makes one percentile roll when the player enters it. The roll gives money, picks an
 * item, weapon or armor index with a sound, or reports an empty chest; the chest then refreshes
 * the gold count and destroys itself so it pays out once.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Generate Random Loot")]
public class LootGenerator : MonoBehaviour {
	
	public int itemID;
	public int[] itemIDs;
	public int[] weaponIDs;
	public int[] armorIDs;
	int percentDice;
	public int ArmorChance;
	public int ItemChance = 71;
	public int WeaponChance = 90;
	public int MoneyChance = 35;
	public int minMoney = 1;
	public int maxMoney = 100;
	public float displayMessageTime = Utils.defaultDisplayMessageTime;
	void RollForItem() {
		// Random.Range with ints excludes the upper bound, so the roll is 1 to 100. With the
		// defaults, 1 to 34 give money, 35 to 70 an item index, 71 to 89 a weapon index, and 90 to
		// 100 an empty chest, since ArmorChance defaults to 0 and armor needs ArmorChance above
		// WeaponChance.
		percentDice = Random.Range(1,101);
		if (percentDice < MoneyChance) {
			// The upper bound is excluded here too, so the defaults give 1 to 99 coins.
			int i = Random.Range(minMoney,maxMoney);
			GM.AddMoney(i,false);
		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(GM.GetGameUIText().foundPrefix_Money, gameObject.name) + " " + i.ToString() + " " + Localization.Get(GM.GetGameUIText().foundPostfix_Money, gameObject.name), Utils.MESSAGESTYLE.LOOT,displayMessageTime);
			PlayAudioCoins();
			return;
		}
		if (percentDice < ItemChance) {
			itemID = Random.Range(0,itemIDs.Length);
			PlayAudio();
			
		} else if (percentDice < WeaponChance) {
			itemID = Random.Range(0,weaponIDs.Length);
			PlayAudio();
			} else if (percentDice < ArmorChance) {	
			itemID = Random.Range(0,armorIDs.Length);
			PlayAudio();
				} else {
					GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(GM.GetGameUIText().GetEmptyChestMessage(), gameObject.name), Utils.MESSAGESTYLE.LOOT,displayMessageTime);
					SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.LootChestSoundsEmpty.ToString()));
				
}
	}
	
	void PlayAudio() {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.KeyChestSounds.ToString()));
	}
	void PlayAudioCoins() {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MultiCoins.ToString()));
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			RollForItem();
			GM.GetDisplayMessageToUser().UpdateGoldCount();
			Destroy(gameObject);
		}
	}
}
