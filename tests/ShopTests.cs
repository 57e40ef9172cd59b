/*
 * Checks that the shop sells an Hp potion for 2 coins and a Thunder burst for 7, paid from the
 * coins saved in PlayerPrefs, and that it shows the three counts.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void BuysHpAndThunderWhileTheCoinsLast()
	{
		Host.Reset("Shop");
		PlayerPrefs.SetInt("Coins", 9);
		var go = new GameObject("Shop");
		var shop = go.AddComponent<ShopGuiScript>();
		shop.logocoin = go.AddComponent<GUIText>();
		shop.logohp = go.AddComponent<GUIText>();
		shop.logothunder = go.AddComponent<GUIText>();
		Engine.Step();
		Assert.Equal(new[] { "9", "0", "0" }, new[] { shop.logocoin.text, shop.logohp.text, shop.logothunder.text });

		Engine.Press("Buy 1 for 2 Rings");
		Engine.Step();
		Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Hp"));
		Engine.Press("Buy 1 for 7 Rings");
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Thunder"));

		// With 0 coins left, both buttons change neither the coins nor the stocks.
		Engine.Press("Buy 1 for 2 Rings");
		Engine.Step();
		Engine.Press("Buy 1 for 7 Rings");
		Engine.Step();
		Assert.Equal(new[] { 0, 1, 1 }, new[] { PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Hp"), PlayerPrefs.GetInt("Thunder") });
		Assert.Equal("0", shop.logocoin.text);
	}
}
