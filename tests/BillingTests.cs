/*
 * Checks the store components against a simulated Google Play inventory. Store marks the given
 * products as owned, builds a level with demo data and the IAP objects, and runs one frame before
 * returning the Google Play component.
 */
using UnityEngine;
using Xunit;

public class BillingTests : World
{
	static IAP_GooglePlay Store(params Utils.IABItems[] owned)
	{
		foreach (Utils.IABItems item in owned) GoogleIAB.GiveOwnedProductForTest(Utils.GetIABItemName(item));
		Level();
		Add<PersistentData>(p => p.isDemo = true);
		IAP_GooglePlay store = null;
		Make("IAP", g => { g.AddComponent<IAPInit>(); store = g.AddComponent<IAP_GooglePlay>(); });
		Step();
		return store;
	}

	[Fact]
	public void GooglePlayUnlocksTheOwnedUpgradeAndCreditsGoldPacksOneAtATimeOnConsumption()
	{
		// Owning the full upgrade ends demo mode at start-up, and only the 1000 pack is credited
		// there. The first CheckInventory adds the 5000 pack for a total of 6000, and a second
		// call adds nothing.
		IAP_GooglePlay store = Store(Utils.IABItems.FULLUPGRADE, Utils.IABItems.BUYGOLD1K, Utils.IABItems.BUYGOLD5K);
		Assert.Equal(Utils.GetGoogleIAPPublicKey(), GoogleIAB.publicKey);
		Assert.False(GM.IsDemo());
		Assert.Equal(1000, Coins);
		Assert.Equal("1000", GM.GetDisplayMessageToUser().lblGold.text);
		store.CheckInventory();
		Assert.Equal(6000, Coins);
		store.CheckInventory();
		Assert.Equal(6000, Coins);
	}

	[Fact]
	public void UnpaidStoreUnlocksNothing()
	{
		Store();
		Assert.True(GM.IsDemo());
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void OtherMerchantsDropGooglePlay()
	{
		GM.merchant = GM.Merchants.BlackBerry;
		// With BlackBerry as the merchant, the Google Play component is gone after the first frame
		// and no gold is credited.
		Assert.True(Store(Utils.IABItems.BUYGOLD25K) == null);
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void BlackBerrySetsItsConnectionModeAndRemovesItself()
	{
		IAP_Blackberry store = Add<IAP_Blackberry>();
		Assert.False(BlackBerryIAP.connectionMode.Value);
		Step();
		Assert.True(store == null);
	}
}
