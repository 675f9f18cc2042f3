/*
 * Covers key chests, the key inventory and the quest log, and locked doors, all reached through
 * the player entering triggers. Chest builds a trigger KeyChests holding the given key ids, each
 * with a "Key n" message, and lets a test change it further. Door builds a door that needs keys 1
 * and 2; on unlock it enables its first object and disables its second.
 */
using UnityEngine;
using Xunit;

public class KeyTests : World
{
	static KeyChests Chest(int[] keys, System.Action<KeyChests> set = null)
	{
		return Add<KeyChests>(c =>
		{
			c.keyID = keys;
			c.foundMessageLocale = System.Array.ConvertAll(keys, k => "Key " + k);
			c.objectsToDestroy = new GameObject[0];
			if (set != null) set(c);
		}, true);
	}

	[Fact]
	public void KeyChestAddsKeysShowsFoundMessageAndGoes()
	{
		Level();
		GameObject player = Player();
		KeyChests chest = Chest(new[] { 3 });
		// Entering adds key 3, shows its message, plays KeyChestSounds and destroys the chest.
		Enter(player, chest);
		Assert.True(GM.GetKeyManager().HasKey(3));
		Assert.Equal("Key 3", Message);
		Assert.Equal(new[] { "KeyChestSounds" }, Sounds);
		Assert.True(chest == null);
	}

	[Fact]
	public void MasterChestWithoutSingleItemAddsAgainAndDestroysItsList()
	{
		Level();
		GameObject player = Player();
		GM.GetKeyManager().AddKeyToInventory(3, "Key 3");
		GameObject listed = Make("Listed");
		// With singleItem off and isMasterChest on, key 3 is added a second time although it is
		// already held, giving two entries. The chest destroys its listed object and survives,
		// with only its collider switched off.
		KeyChests chest = Chest(new[] { 3 }, c => { c.singleItem = false; c.isMasterChest = true; c.objectsToDestroy = new[] { listed }; });
		Enter(player, chest);
		Assert.Equal(2, GM.GetKeyManager().myKeys.Count);
		Assert.Equal(new[] { "MasterChestSounds" }, Sounds);
		Assert.True(listed == null);
		Assert.False(chest == null);
		Assert.False(chest.collider.enabled);
	}

	[Fact]
	public void QuestLogListsHeldKeysOrTheNoItemsLine()
	{
		Level();
		DungeonKeysManager keys = GM.GetKeyManager();
		keys.DisplayKeys();
		Assert.Equal("---- No Recent Quest Items ----", Message);
		keys.AddKeyToInventory(1, "Iron key");
		keys.AddKeyToInventory(2, "Gold key");
		// Key 1 is added twice and removed once, so one Iron key remains. The log then shows the
		// header and the two key messages, joined with CRLF.
		keys.AddKeyToInventory(1, "Iron key");
		keys.RemoveKeyFromInventory(1);
		keys.DisplayKeys();
		Assert.Equal("----Quest Log----\r\nGold key\r\nIron key", Message);
		Assert.Equal("Gold key", keys.GetKeyFromInventory(2).message);
		// An id that is not held gives null.
		Assert.Null(keys.GetKeyFromInventory(5));
		Assert.Contains("ButtonInventorySounds", Sounds);
	}

	static DungeonDoorSecurity Door(GameObject shown, GameObject hidden)
	{
		return Add<DungeonDoorSecurity>(d =>
		{
			d.keyID = new[] { 1, 2 };
			d.keyMessage = new[] { "Needs the iron key", "Needs the gold key" };
			d.objectToModifyOnUnlock = new[] { shown, hidden };
			d.enableObjectOnUnlock = new[] { true, false };
			d.disableObjectOnUnlock = new[] { false, true };
			d.disableTriggerAfterUseOnUnlock = new[] { false, false };
		}, true);
	}

	[Fact]
	public void DoorWithEveryKeyOpens()
	{
		Level();
		GameObject player = Player();
		GameObject shown = Off("Shown"), hidden = Make("Hidden");
		DungeonKeysManager keys = GM.GetKeyManager();
		keys.AddKeyToInventory(1, "Iron key");
		keys.AddKeyToInventory(2, "Gold key");
		DungeonDoorSecurity door = Door(shown, hidden);
		// Holding both keys opens the door. Both keys are consumed, the shown object is enabled
		// and the hidden one disabled, the door is destroyed, and the message holds only the
		// unlocked line.
		Enter(player, door);
		Assert.Empty(keys.myKeys);
		Assert.Equal(new[] { "DoorOpenSounds" }, Sounds);
		Assert.True(shown.activeSelf);
		Assert.False(hidden.activeSelf);
		Assert.True(door == null);
		Assert.Equal("\r\nDoor is unlocked", Message);
	}

	[Fact]
	public void DoorWithoutEveryKeyListsTheMissingOnesAndKeepsTheUsedKey()
	{
		Level();
		GameObject player = Player();
		DungeonKeysManager keys = GM.GetKeyManager();
		keys.AddKeyToInventory(1, "Iron key");
		DungeonDoorSecurity door = Door(Make("Shown"), Make("Hidden"));
		// With key 2 missing, only its message is listed, yet key 1 is still taken from the
		// inventory and the door stays.
		Enter(player, door);
		Assert.Equal("\r\nNeeds the gold key", Message);
		Assert.Equal(new[] { "DoorLockedSounds" }, Sounds);
		Assert.False(keys.HasKey(1));
		Assert.False(door == null);
		keys.AddKeyToInventory(2, "Gold key");
		// After gaining key 2, the player steps away for a frame and re-enters. The door then
		// opens with key 2 alone, because key 1 was taken on the first try.
		player.transform.position = new Vector3(100f, 0f, 0f);
		Step();
		Enter(player, door);
		Assert.True(door == null);
	}
}
