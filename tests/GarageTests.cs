using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The garage keeps its state in statics and PlayerPrefs, as the game does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GarageTests
{
	// A first start on a new install: empty PlayerPrefs, the first car selected.
	static CarSelection Install()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "garage-" + Guid.NewGuid() + ".txt");
		Constants.currentcar = 0;
		return GarageScene.Open();
	}

	// A press of the button of that name, as the engine routes it to the handler.
	static void Press(Action handler, string button)
	{
		EventSystem.current.SetSelectedGameObject(GameObject.Find(button));
		handler();
	}

	static string ItemPrice(CarSelection garage) => garage.allthingsprice.transform.GetChild(0).GetComponent<Text>().text;

	[Fact]
	public void OpeningTheGarageGrantsFirstRunDefaultsOnceAndShowsOnlyTheSelectedCar()
	{
		var garage = Install();
		Assert.Equal("5000", garage.score.text);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("music"));
		Assert.True(garage.privacypolicy.activeSelf);
		Assert.Equal("Level1", garage.levelstext.text);
		Assert.Contains(RenderSettings.skybox, garage.skybox);
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 12).Where(i => garage.cars[i].activeSelf));
		Assert.Equal(0.5f, garage.cars[0].transform.localPosition.y);
		Assert.True(garage.nextbutton.activeSelf);
		Assert.False(garage.buybutton.activeSelf || garage.lockbutton.activeSelf);
		Assert.True(garage.left.activeSelf && garage.unlockallvehicles.activeSelf);
		Assert.False(garage.back.activeSelf);

		PlayerPrefs.SetInt("score", 100);
		PlayerPrefs.SetInt("unlocklevels", 3);
		garage = GarageScene.Open();
		Assert.Equal("100", garage.score.text);
		Assert.Equal("Level4", garage.levelstext.text);
	}

	[Fact]
	public void SkinsBoughtInTheStoreAreFree()
	{
		var garage = Install();
		PlayerPrefs.SetInt("score", 100);
		garage.Customization();
		garage.Opencustomizationbutton("skins");
		Press(garage.Changeallthings, "up");
		Assert.Equal("1000", ItemPrice(garage));
		garage.skinInapp();
		Assert.Equal("Free", ItemPrice(garage));
		garage.Unlockcustomization();
		Assert.Equal(100, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("lastskinunlocked"));
		Assert.False(garage.allthingsbuy.activeSelf);
	}
}
