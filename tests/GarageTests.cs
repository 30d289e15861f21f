/*
 * Tests drive the garage that GarageScene.Open builds, calling CarSelection's handlers directly or
 * through GarageScene.Send, then check PlayerPrefs, which buttons and panels are active, and the
 * values on the cars' components. Each test starts with Install, which gives PlayerPrefs a new
 * empty file and selects car 0. Calling GarageScene.Open again without Install acts as a restart:
 * the prefs file, and statics such as Constants.currentcar, carry over, so a test can check what
 * is saved and restored. Press selects a button by name before a handler runs, which is what Send
 * does for a handler that takes no argument.
 */
using System;
using System.IO;
using System.Linq;
using NWH.WheelController3D;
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
		// A new temp file name per call means no saved coins, purchases or tuning reach this test
		// from an earlier one.
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "garage-" + Guid.NewGuid() + ".txt");
		// The static outlives a test and Open keeps it, so without this reset a test could start
		// on whatever car the last test left selected.
		Constants.currentcar = 0;
		return GarageScene.Open();
	}

	// A press of the button of that name, as the engine routes it to the handler.
	static void Press(Action handler, string button)
	{
		// GameObject.Find goes by name, so a pressed name has to be unique in the scene; the
		// swatch names and "up"/"down" under changeallthingspanel are made once each.
		EventSystem.current.SetSelectedGameObject(GameObject.Find(button));
		handler();
	}

	/// <summary>
	/// Child 0 is the "price" Text, because Open makes it first under allthingsprice.
	/// </summary>
	static string ItemPrice(CarSelection garage) => garage.allthingsprice.transform.GetChild(0).GetComponent<Text>().text;

	/// <summary>
	/// buybutton's children are made in the order price, coin, gem, so index 1 is the coin icon and
	/// index 2 the gem icon.
	/// </summary>
	static string CarPrice(CarSelection garage) => garage.buybutton.transform.GetChild(0).GetComponent<Text>().text;

	// The active car's wheels: 0 rear right, 1 front right, 2 rear left, 3 front left.
	static WheelController[] Wheels(CarSelection garage) => Enumerable.Range(0, 4).Select(i => garage.wheelcolliders.transform.GetChild(i).GetComponent<WheelController>()).ToArray();

	/// <summary>
	/// Every car has a child with each of these tags, so the tests rely on the lookup landing on
	/// the shown car's part, which the browsing test checks for "suspension".
	/// </summary>
	static float X(string tag) => GameObject.FindGameObjectWithTag(tag).transform.localScale.x;

	/// <summary>
	/// Child 0 is "rearright", the first entry in GarageScene's wheelNames order.
	/// </summary>
	static float VisualWheelX() => GameObject.FindGameObjectWithTag("orignalcolliders").transform.GetChild(0).localScale.x;

	/// <summary>
	/// isPlaying is true once btnsound has started the click on UIManager's AudioSource.
	/// </summary>
	static bool Clicked() => UIManager.Instance.GetComponent<AudioSource>().isPlaying;

	[Fact]
	public void OpeningTheGarageGrantsFirstRunDefaultsOnceAndShowsOnlyTheSelectedCar()
	{
		var garage = Install();
		// A first run gives 5000 coins and a music volume of 0.5.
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
		// Going through Send also runs an Update frame after the handler.
		GarageScene.Send(garage, "Customization");
		Assert.False(garage.left.activeSelf || garage.right.activeSelf || garage.unlockalllevels.activeSelf);
		Assert.True(garage.back.activeSelf);

		PlayerPrefs.SetInt("score", 100);
		PlayerPrefs.SetInt("unlocklevels", 3);
		// With 3 levels cleared, the label shows the next one, Level4.
		garage = GarageScene.Open();
		Assert.Equal("100", garage.score.text);
		Assert.Equal("Level4", garage.levelstext.text);
	}

	[Fact]
	public void AcceptedPrivacyPolicyStaysHiddenAtTheNextStart()
	{
		Install().Accept();
		Assert.False(GarageScene.Open().privacypolicy.activeSelf);
	}

	[Fact]
	public void BrowsingWrapsShowsOnlyThatCarAndItsPrice()
	{
		var garage = Install();
		// From car 0, Left wraps to the last of the 12 cars; its price, carsprice[11] = 60, is
		// shown in gems, with the gem icon on and the coin icon off.
		garage.Left();
		Assert.Equal(11, Constants.currentcar);
		Assert.True(Clicked());
		Assert.Equal(new[] { 11 }, Enumerable.Range(0, 12).Where(i => garage.cars[i].activeSelf));
		Assert.Equal("Gems 60", CarPrice(garage));
		Assert.True(garage.buybutton.transform.GetChild(2).gameObject.activeSelf);
		Assert.False(garage.buybutton.transform.GetChild(1).gameObject.activeSelf);
		garage.Right();
		Assert.Equal(0, Constants.currentcar);
		Assert.True(garage.nextbutton.activeSelf && !garage.buybutton.activeSelf);
		garage.Right();
		// carsprice[1] = 3000 is a coin price, so it shows with "$" and the coin icon.
		Assert.Equal("$3000", CarPrice(garage));
		Assert.True(garage.buybutton.transform.GetChild(1).gameObject.activeSelf && garage.lockbutton.activeSelf);
		// The cached parts are the new car's.
		Assert.Same(garage.cars[1].transform, garage.wheelcolliders.transform.parent);
		Assert.Same(garage.cars[1].transform, GameObject.FindGameObjectWithTag("suspension").transform.parent);
	}

	[Fact]
	public void BuyingSpendsCoinsOrGemsAndShortFundsOpenNotEnoughCash()
	{
		var garage = Install();
		garage.Right();
		garage.Right();
		// Car 2 costs 5000 and the first-run balance is 5000, so the purchase leaves 0 and the car
		// is owned.
		garage.Buy();
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Assert.True(garage.nextbutton.activeSelf && !garage.buybutton.activeSelf);
		garage.Right();
		// Car 3 costs 8000 against 0 coins, so the short-funds panel opens and no unlock value is
		// saved.
		garage.Buy();
		Assert.True(garage.notenoughcash.activeSelf);
		Assert.NotEqual(3, PlayerPrefs.GetInt("unlockcar3"));
		garage.Right();
		PlayerPrefs.SetInt("gems", 25);
		PlayerPrefs.SetInt("score", 1000);
		// Car 4 costs 20 gems: 25 - 20 = 5 gems, and the 1000 coins are not touched.
		garage.Buy();
		Assert.Equal(5, PlayerPrefs.GetInt("gems"));
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.True(garage.nextbutton.activeSelf);
	}

	[Fact]
	public void LevelsRunFromOneToTheNextUncleared()
	{
		Install();
		PlayerPrefs.SetInt("unlocklevels", 1);
		var garage = GarageScene.Open();
		// With one level cleared, Rightlevel stops at Level2 and hides its button.
		garage.Rightlevel();
		Assert.Equal("Level2", garage.levelstext.text);
		Assert.False(garage.rightlevelbutton.activeSelf);
		garage.Leftlevel();
		// Two presses from Level2 reach level 1, where the left button hides and the right one
		// comes back.
		garage.Leftlevel();
		Assert.Equal(1, Constants.currentlevel);
		Assert.False(garage.leftlevelbutton.activeSelf);
		Assert.True(garage.rightlevelbutton.activeSelf);
	}

	[Fact]
	public void NextShowsLevelSelectionAndRemovesTheGarage()
	{
		var garage = Install();
		garage.Next();
		var levels = GameObject.FindGameObjectWithTag("LevelSelection").GetComponent<CanvasGroup>();
		// Open starts this CanvasGroup at alpha 0 with interaction and raycasts off, so all three
		// turning on shows that Next revealed it.
		Assert.True(levels.alpha == 1 && levels.interactable && levels.blocksRaycasts);
		// A destroyed Unity object compares false, so this checks that the garage was removed.
		Assert.False(garage);
	}

	[Fact]
	public void BackBuildsThePreviousScreenAndRemovesTheGarage()
	{
		var garage = Install();
		garage.Back();
		// Back instantiates the "MainMenu" resource that Open registers, and the copy takes the
		// "(Clone)" suffix.
		Assert.True(GameObject.Find("MainMenu(Clone)"));
		Assert.False(garage);
	}

	[Fact]
	public void VolumesApplyAndComeBackAtTheNextStart()
	{
		var garage = Install();
		garage.musicslider.value = 0.2f;
		garage.Music();
		garage.soundslider.value = 0.3f;
		garage.Sound();
		Assert.Equal(0.3f, AudioListener.volume);
		// The listener volume goes back to 1 so that 0.3 after reopening has to come from the
		// saved value.
		AudioListener.volume = 1;
		garage = GarageScene.Open();
		// The music setting lands on the main camera's AudioSource.
		Assert.Equal(0.2f, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume);
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void QuitClicksThenQuits()
	{
		var garage = Install();
		bool clickedFirst = false;
		// The handler reads the click sound when the quit event fires, which shows that the click
		// started before quitting.
		Action quitting = () => clickedFirst = Clicked();
		Application.quitting += quitting;
		garage.Quit();
		// Application.quitting is a static event, so the handler comes off again and leaves no
		// trace in other tests.
		Application.quitting -= quitting;
		Assert.True(clickedFirst);
	}

	[Fact]
	public void StorePagesOpenTheirUrls()
	{
		var garage = Install();
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		garage.Fearless();
		garage.Monstertruck();
		garage.RaateUS();
		garage.bicyclegame();
		// Console.Out is restored before the asserts, so a failing assert still leaves later
		// output on the real console.
		Console.SetOut(console);
		var urls = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(4, urls.Distinct().Count(u => u.Contains("https://play.google.com/store/apps/details?id=")));
	}

	[Fact]
	public void UpgradesCostCoinsStopAtTheirBoundsAndNeedAnOwnedCar()
	{
		var garage = Install();
		garage.Openupgradation();
		Assert.True(garage.upgradationpanel.activeSelf && !garage.mainmenupanel.activeSelf);
		for (int i = 0; i < 5; i++)
		{
			garage.SpeedUpgradation();
			garage.BrakeUpgradation();
		}
		// Speed and brake start at 0.1 and step by 0.1 up to 0.5: four paid steps each, while the
		// fifth press is at the bound and costs nothing, giving 8 × 300 = 2400 coins.
		Assert.Equal(0.5f, garage.speedslider.value, 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("brakebike0"), 3);
		Assert.Equal(5000 - 8 * 300, PlayerPrefs.GetInt("score"));
		for (int i = 0; i < 5; i++)
		{
			garage.Speeddowngradation();
			garage.Brakeowngradation();
		}
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("speedbike0"), 3);
		Assert.Equal(0.1f, garage.brakeslider.value, 3);
		// Downgrading returns no coins.
		Assert.Equal(5000 - 8 * 300, PlayerPrefs.GetInt("score"));
		garage.Right();
		// Car 1 is not owned, so the upgrade is refused and costs nothing.
		garage.SpeedUpgradation();
		Assert.Equal(0.1f, garage.speedslider.value, 3);
		Assert.Equal(5000 - 8 * 300, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void TuningOpensWhenOwnedAndIsBoughtOnlyWithMoreThan25000()
	{
		var garage = Install();
		garage.Tunning();
		Assert.True(garage.Tunningpanel.activeSelf);
		garage.AllBack();
		garage.Right();
		Assert.True(garage.tuninglockimage.activeSelf);
		garage.Tunning();
		// Car 1 is not owned and 5000 coins are too few to unlock tuning, so the panel stays
		// closed.
		Assert.True(garage.notenoughcash.activeSelf);
		Assert.False(garage.Tunningpanel.activeSelf);
		PlayerPrefs.SetInt("score", 30000);
		garage.Tunning();
		// 30000 - 25000 = 5000 left, and tuning opens with its lock image hidden.
		Assert.Equal(5000, PlayerPrefs.GetInt("score"));
		Assert.True(garage.Tunningpanel.activeSelf);
		Assert.False(garage.tuninglockimage.activeSelf);
	}

	[Fact]
	public void SuspensionSetsFrontOrRearSpringsPerCar()
	{
		var garage = Install();
		garage.Frontsuspensionopener();
		// The slider shows a spring length of 0.5 as 5, so each slider unit is 0.1 of
		// springLength.
		Assert.Equal(5, garage.springsliderfront.value);
		garage.springsliderfront.value = 8;
		garage.changespringvaluefront();
		garage.pointerup();
		garage.Rearsuspensionopener();
		garage.springsliderrear.value = 3;
		garage.changespringvaluerear();
		// Wheel order is rear right, front right, rear left, front left: rear 3 gives 0.3 at
		// indices 0 and 2, and front 8 gives 0.8 at indices 1 and 3.
		Assert.Equal(new[] { 0.3f, 0.8f, 0.3f, 0.8f }, Wheels(garage).Select(w => w.springLength));
		garage.Right();
		// Car 1 has its own springs, still at the 0.5 default.
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.5f }, Wheels(garage).Select(w => w.springLength));
		garage.Left();
		Assert.Equal(new[] { 0.3f, 0.8f, 0.3f, 0.8f }, Wheels(garage).Select(w => w.springLength));
		garage = GarageScene.Open();
		Assert.Equal(new[] { 0.3f, 0.8f, 0.3f, 0.8f }, Wheels(garage).Select(w => w.springLength));
	}

	[Fact]
	public void TrackWidthStepsBetweenZeroAndTwentyHundredthsAndComesBack()
	{
		var garage = Install();
		garage.tyresoffsetopener();
		Assert.Equal(1, garage.tyreslider.value);
		// Six presses from 0 in steps of 0.05 reach the 0.20 cap after four; the last two change
		// nothing.
		garage.tyresliderrdown();
		for (int i = 0; i < 6; i++)
		{
			garage.IncreaseGap();
		}
		garage.tyresliderup();
		Assert.All(Wheels(garage), w => Assert.Equal(0.20f, w.rimOffset, 3));
		// Suspension x is 1 + 2 × rimOffset: 1 + 2 × 0.20 = 1.4, and the slider reads 1 + 4 steps
		// = 5.
		Assert.Equal(1.4f, X("suspension"), 3);
		Assert.Equal(5, garage.tyreslider.value);
		garage = GarageScene.Open();
		Assert.All(Wheels(garage), w => Assert.Equal(0.20f, w.rimOffset, 3));
		Assert.Equal(1.4f, X("suspension"), 3);
		for (int i = 0; i < 6; i++)
		{
			garage.DecreaseGap();
		}
		Assert.All(Wheels(garage), w => Assert.Equal(0f, w.rimOffset, 3));
		Assert.Equal(1f, X("suspension"), 3);
		// Every car gets its own saved gap back when it is first shown after a start.
		garage.Right();
		garage.IncreaseGap();
		Constants.currentcar = 0;
		// Currentcar goes back to 0 before reopening, so car 1's gap of 0.05, giving x = 1.1, is
		// only applied when Right shows it.
		garage = GarageScene.Open();
		garage.Right();
		Assert.All(Wheels(garage), w => Assert.Equal(0.05f, w.rimOffset, 3));
		Assert.Equal(1.1f, X("suspension"), 3);
	}

	[Fact]
	public void TyreWidthStepsBetweenFortyAndFortyNineHundredthsAndComesBack()
	{
		var garage = Install();
		garage.tyresradiusopener();
		Assert.Equal(1, garage.tyreradiusslider.value);
		float visual = VisualWheelX();
		// Four presses give three steps of 0.03, from 0.40 to the 0.49 cap, and each step widens
		// the visual wheel by 0.07.
		for (int i = 0; i < 4; i++)
		{
			garage.tyreradiusincrease();
		}
		Assert.All(Wheels(garage), w => Assert.Equal(0.49f, w.wheel.width, 3));
		Assert.Equal(visual + 3 * 0.07f, VisualWheelX(), 3);
		garage = GarageScene.Open();
		Assert.All(Wheels(garage), w => Assert.Equal(0.49f, w.wheel.width, 3));
		// After a restart the visual x is worked out from the saved width, 1 + 0.49 × 0.13 ≈
		// 1.064, not from the earlier steps.
		Assert.Equal(1 + 0.49f * 0.13f, VisualWheelX(), 3);
		// Browsing the whole row back to this car leaves its wheels as they were.
		for (int i = 0; i < garage.cars.Length; i++)
		{
			// Twelve presses through the 12 cars wrap back to car 0.
			garage.Right();
		}
		Assert.Equal(1 + 0.49f * 0.13f, VisualWheelX(), 3);
		for (int i = 0; i < 4; i++)
		{
			garage.Tyreradiusdecrease();
		}
		Assert.All(Wheels(garage), w => Assert.Equal(0.40f, w.wheel.width, 3));
	}

	[Fact]
	public void BoughtSkinFlagAndRimStayAndComeBackAtTheNextStart()
	{
		var garage = Install();
		garage.Customization();
		garage.Opencustomizationbutton("skins");
		Press(garage.Changeallthings, "up");
		Press(garage.Changeallthings, "up");
		// Two "up" presses preview item 2, and its price is priceforcustomization[2] = 500 × 3 =
		// 1500.
		Assert.Same(garage.carsskins[2], garage.carcolor[0].mainTexture);
		Assert.Equal("1500", ItemPrice(garage));
		garage.Unlockcustomization();
		garage.AllBack();
		// 5000 - 1500 = 3500, and the bought skin stays after the panel closes.
		Assert.Equal(3500, PlayerPrefs.GetInt("score"));
		Assert.Same(garage.carsskins[2], garage.carcolor[0].mainTexture);
		garage.Opencustomizationbutton("Flags");
		Press(garage.Changeallthings, "up");
		garage.Unlockcustomization();
		garage.AllBack();
		garage.Opencustomizationbutton("rims");
		Press(garage.Changeallthings, "up");
		garage.Unlockcustomization();
		garage.AllBack();
		// Flag and rim item 1 cost 1000 each: 3500 - 2000 = 1500.
		Assert.Equal(1500, PlayerPrefs.GetInt("score"));
		garage = GarageScene.Open();
		Assert.Same(garage.carsskins[2], garage.carcolor[0].mainTexture);
		Assert.Same(garage.flagtexture[1], GameObject.FindGameObjectWithTag("flag").GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture);
		Assert.All(GameObject.FindGameObjectsWithTag("rim"), r => Assert.Same(garage.rimstexture[1], r.GetComponent<SpriteRenderer>().sprite));
		// Short of coins: nothing is bought.
		PlayerPrefs.SetInt("score", 100);
		garage.Opencustomizationbutton("skins");
		Press(garage.Changeallthings, "up");
		garage.Unlockcustomization();
		// Item 1 costs 1000 against 100 coins, so the short-funds panel opens and the score is
		// unchanged.
		Assert.True(garage.notenoughcash.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void SwatchesColourTheOpenCategoryAndSavedColoursComeBack()
	{
		var garage = Install();
		garage.Customization();
		garage.Opencustomizationbutton("skins");
		Press(garage.changecolors, "red");
		Assert.Equal(Color.red, garage.carcolor[0].color);
		garage.AllBack();
		garage.opentint("tint");
		garage.tintslider.value = 0.6f;
		Press(garage.changecolors, "blue");
		// The blue swatch keeps the tint slider's 0.6 as the glass colour's alpha.
		Assert.Equal(new Color(0, 0, 1, 0.6f), garage.glass.color);
		garage.AllBack();
		garage.opentext("text");
		// Text colour is bought before the swatch is pressed, so the green is saved and comes back
		// after reopening.
		garage.Unlockcustomization();
		Press(garage.changecolors, "green");
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("3dtext").GetComponent<MeshRenderer>().materials[0].color);
		garage = GarageScene.Open();
		Assert.Equal(Color.red, garage.carcolor[0].color);
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("3dtext").GetComponent<MeshRenderer>().materials[0].color);
	}

	[Fact]
	public void LedAndTyrePaintCost1000AndTheGlowTurnsOn()
	{
		var garage = Install();
		garage.Customization();
		garage.openledsortires("led");
		Assert.Equal("1000", ItemPrice(garage));
		var glow = GameObject.FindGameObjectWithTag("carglow");
		// The glow is turned off by hand so the purchase can be seen turning it on.
		glow.SetActive(false);
		garage.Unlockcustomization();
		Assert.True(glow.activeSelf);
		Press(garage.changecolors, "blue");
		// The LED takes the swatch colour with alpha 0.2.
		Assert.Equal(new Color(0, 0, 1, 0.2f), glow.GetComponent<ParticleSystem>().startColor);
		garage.AllBack();
		garage.openledsortires("tires");
		garage.Unlockcustomization();
		Press(garage.changecolors, "green");
		garage.AllBack();
		Assert.Equal(Color.green, garage.tyre.color);
		// LED and tyre paint at 1000 each: 5000 - 2000 = 3000.
		Assert.Equal(3000, PlayerPrefs.GetInt("score"));
		garage = GarageScene.Open();
		Assert.Equal(new Color(0, 0, 1, 0.2f), GameObject.FindGameObjectWithTag("carglow").GetComponent<ParticleSystem>().startColor);
	}

	[Fact]
	public void TintFollowsTheSliderAndIsBoughtFor1000()
	{
		var garage = Install();
		garage.Customization();
		garage.opentint("tint");
		garage.tintslider.value = 0.7f;
		garage.changetint();
		Assert.Equal(0.7f, garage.glass.color.a);
		garage.Unlockcustomization();
		garage.AllBack();
		Assert.Equal(0.7f, garage.glass.color.a);
		// 5000 - 1000 = 4000, and the 0.7 alpha stays after the panel closes.
		Assert.Equal(4000, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void TypedTextShowsAtOnceAndIsKeptOnceBought()
	{
		var garage = Install();
		garage.Right();
		garage.Customization();
		garage.opentext("text");
		garage.cartext.text = "ROCKETS";
		garage.writecartext();
		var text = GameObject.FindGameObjectWithTag("3dtext").GetComponent<TextMesh>();
		// Seven typed characters show as the first six, and nothing is saved for car 1 until the
		// text is bought.
		Assert.Equal("ROCKET", text.text);
		Assert.Equal("", PlayerPrefs.GetString("textcar1"));
		garage.Unlockcustomization();
		garage.writecartext();
		garage.AllBack();
		Assert.Equal("ROCKET", text.text);
		// Currentcar is still 1, so the reopened garage shows car 1 and its saved text.
		garage = GarageScene.Open();
		Assert.Equal("ROCKET", GameObject.FindGameObjectWithTag("3dtext").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ResetClearsTheOpenCategoryAndItsDefault()
	{
		var garage = Install();
		garage.Customization();
		garage.Opencustomizationbutton("skins");
		Press(garage.Changeallthings, "up");
		garage.Unlockcustomization();
		garage.Reset();
		// Reset clears the bought skin texture and sets the skin default back to 0.
		Assert.Null(garage.carcolor[0].mainTexture);
		Assert.Equal(0, PlayerPrefs.GetInt("carskindefault"));
		garage.Opencustomizationbutton("rims");
		garage.Reset();
		// After a rims reset, no object with the "rim" tag is found.
		Assert.Empty(GameObject.FindGameObjectsWithTag("rim"));
		Assert.Equal(0, PlayerPrefs.GetInt("carrimdefault"));
	}

	[Fact]
	public void AllBackClosesOnePanelAndRevertsAnUnboughtPreview()
	{
		var garage = Install();
		garage.Customization();
		garage.Opencustomizationbutton("skins");
		Press(garage.Changeallthings, "up");
		garage.AllBack();
		// The unbought item-2 preview goes back to skin 0 when the panel closes, and one AllBack
		// closes only the colours panel.
		Assert.Same(garage.carsskins[0], garage.carcolor[0].mainTexture);
		Assert.True(garage.customizationpanel.activeSelf && !garage.colorspanel.activeSelf);
		garage.AllBack();
		Assert.True(garage.mainmenupanel.activeSelf && !garage.customizationpanel.activeSelf);
		garage.Tunning();
		garage.tyresradiusopener();
		garage.AllBack();
		Assert.True(garage.Tunningpanel.activeSelf && !garage.tyresradius.activeSelf);
	}

	[Fact]
	public void StoreGrantsOwnAllCarsAndTuning()
	{
		var garage = Install();
		// These are called directly, so they skip the unpaid-store gate in GarageScene.Send.
		garage.BuyInapp();
		garage.tuninginapp();
		garage.Left();
		// Car 11, priced in gems, now shows Next, so all cars count as owned.
		Assert.True(garage.nextbutton.activeSelf && !garage.buybutton.activeSelf);
		Assert.False(garage.tuninglockimage.activeSelf);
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
		// After the store grant the 1000 price shows "Free", buying costs no coins, the unlocked
		// skin is saved as 1, and the buy button hides.
		Assert.Equal("Free", ItemPrice(garage));
		garage.Unlockcustomization();
		Assert.Equal(100, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("lastskinunlocked"));
		Assert.False(garage.allthingsbuy.activeSelf);
	}

	[Fact]
	public void VideoadKeepsThePendingRewardAndGrantsNothing()
	{
		var garage = Install();
		garage.Videoad("coins");
		Assert.Equal("coins", Constants.videoadname);
		Assert.Equal(5000, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void LabelsShowTheStoredCoinsAndGems()
	{
		var garage = Install();
		PlayerPrefs.SetInt("score", 777);
		PlayerPrefs.SetInt("gems", 9);
		// These handlers read coins and gems again from PlayerPrefs, so values set outside the
		// screen show up.
		garage.scoretext();
		garage.gems_text();
		Assert.Equal("777", garage.score.text);
		Assert.Equal("9", garage.gemstext.text);
	}
}
