/*
 * Checks pickups the player enters. Loot builds a trigger LootGenerator with the given percent
 * chances and one id each for items, weapons and armour. The tests assert on coins, message,
 * sounds, and whether the pickup is destroyed or pooled.
 */
using UnityEngine;
using Xunit;

public class PickupTests : World
{
	static LootGenerator Loot(int money, int item, int weapon, int armor)
	{
		return Add<LootGenerator>(l => { l.MoneyChance = money; l.ItemChance = item; l.WeaponChance = weapon; l.ArmorChance = armor; l.itemIDs = new[] { 7 }; l.weaponIDs = new[] { 8 }; l.armorIDs = new[] { 9 }; }, true);
	}

	[Fact]
	public void LootChestPaysCoinsShowsThemAndGoes()
	{
		Level();
		GameObject player = Player();
		// With the money chance at 101 and the others at 0, between 1 and 99 coins are expected,
		// with the same count shown in the message and on the gold label.
		LootGenerator chest = Loot(101, 0, 0, 0);
		Enter(player, chest);
		Assert.InRange(Coins, 1, 99);
		Assert.Equal("You Found: " + Coins + " Coins!", Message);
		Assert.Equal(Coins.ToString(), GM.GetDisplayMessageToUser().lblGold.text);
		Assert.Equal(new[] { "MultiCoins" }, Sounds);
		Assert.True(chest == null);
	}

	[Theory]
	[InlineData(101, 0, 0, "KeyChestSounds", null)]
	[InlineData(0, 101, 0, "KeyChestSounds", null)]
	[InlineData(0, 0, 101, "KeyChestSounds", null)]
	[InlineData(0, 0, 0, "LootChestSoundsEmpty", "Empty!")]
	public void LootRollBands(int item, int weapon, int armor, string sound, string message)
	{
		Level();
		GameObject player = Player();
		Enter(player, Loot(0, item, weapon, armor));
		Assert.Equal(new[] { sound }, Sounds);
		Assert.Equal(0, Coins);
		Assert.Equal(message, Message);
	}

	[Fact]
	public void ExtraLifeIsSavedPooledAndAnnounced()
	{
		Level();
		GameObject player = Player();
		PickupExtraLife life = Add<PickupExtraLife>(p => p.audioGroup = Utils.AUDIO_GROUPS.MultiCoins, true);
		Enter(player, life);
		// The extra life is saved under ExtraLives, its object is deactivated and placed in the
		// EXTRALIFE pool, and it plays the configured MultiCoins sound group.
		Assert.Equal(1, PlayerPrefs.GetInt("ExtraLives"));
		Assert.False(life.gameObject.activeSelf);
		Assert.Contains(life.gameObject, GM.GetPoolingHandler().GetPooledList(PoolingHandler.GONAME.EXTRALIFE).elements);
		Assert.Equal(new[] { "MultiCoins" }, Sounds);
		Assert.Equal("You found an extra life!", Message);
	}

	[Fact]
	public void HealthPotionGoesOnFirstTouchWithItsSound()
	{
		Level();
		GameObject player = Player();
		HealthPotions potion = Add<HealthPotions>(null, true);
		Enter(player, potion);
		Assert.True(potion == null);
		Assert.Equal(new[] { "PotionHealthSounds" }, Sounds);
	}
}
