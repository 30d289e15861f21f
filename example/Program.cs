// The start: it does the engine's part for the garage screen and no more. It builds the garage scene
// in code, as the engine would load it, adds the components (Awake), runs Start and a frame, then
// reads one UI event a line from standard input and routes it to CarSelection's handler of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NWH.WheelController3D;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GarageScene
{
	static readonly string[] hiddenAtFirst = { "customizationpanel", "upgradationpanel", "Tunningpanel", "customizationopener", "upgradationopener", "tunningopener", "colorspanel", "tintpanel", "textpanel", "frontsuspension", "rearsuspension", "tyresoffset", "tyresradius", "notenoughcash", "changeallthingspanel" };
	static readonly string[] wheelNames = { "rearright", "frontright", "rearleft", "frontleft" };
	static readonly Dictionary<string, Color> swatches = new Dictionary<string, Color>
	{
		["red"] = Color.red,
		["white"] = Color.white,
		["black"] = Color.black,
		["yellow"] = Color.yellow,
		["green"] = Color.green,
		["blue"] = Color.blue,
	};
	static readonly string[] storeGrants = { "BuyInapp", "tuninginapp", "skinInapp" };
	// The handlers that a slider or the text field calls when it changes.
	static readonly Dictionary<string, Func<CarSelection, Slider>> sliderOf = new Dictionary<string, Func<CarSelection, Slider>>
	{
		["Music"] = g => g.musicslider,
		["Sound"] = g => g.soundslider,
		["changetint"] = g => g.tintslider,
		["changespringvaluefront"] = g => g.springsliderfront,
		["changespringvaluerear"] = g => g.springsliderrear,
	};

	// The screen's buttons and panels: CarSelection's GameObject fields but the one it finds on the car.
	static IEnumerable<FieldInfo> SceneObjects => typeof(CarSelection).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name != "wheelcolliders");

	static GameObject Make(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static T[] Assets<T>(string name, int count, Func<string, T> make) => Enumerable.Range(0, count).Select(i => make(name + i)).ToArray();

	static Slider MakeSlider(GameObject parent, string name, float min, float max)
	{
		var slider = Make(name, parent).AddComponent<Slider>();
		slider.minValue = min;
		slider.maxValue = max;
		return slider;
	}

	/// <summary>
	/// Loads the garage scene, with every field of CarSelection set as the inspector would, then runs
	/// Start and one frame.
	/// </summary>
	public static CarSelection Open()
	{
		GameObject.ClearScene();
		Make("Main Camera", null, "MainCamera").AddComponent<AudioSource>();
		Make("EventSystem", null).AddComponent<EventSystem>();
		var uiManager = Make("UIManager", null);
		uiManager.AddComponent<AudioSource>();
		uiManager.AddComponent<UIManager>();
		Make("carpos", null, "carpos");
		var levelSelection = Make("LevelSelection", null, "LevelSelection").AddComponent<CanvasGroup>();
		levelSelection.alpha = 0;
		levelSelection.interactable = false;
		levelSelection.blocksRaycasts = false;
		Resources.Add("MainMenu", Make("MainMenu", null));

		// The selector runs 1 to 13, and the code keys item v - 1 by asset v: 14 of each.
		var skins = Assets("skin", 14, n => new Texture(n));
		var flags = Assets("flag", 14, n => new Texture(n));
		var rims = Assets("rim", 14, n => new Sprite(n));
		var carsParent = Make("cars", null, "cars");
		var cars = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			var car = cars[i] = Make("car" + i, carsParent);
			var colliders = Make("wheelcolliders", car, "wheelcolliders");
			var visual = Make("orignalcolliders", car, "orignalcolliders");
			foreach (string wheel in wheelNames)
			{
				Make(wheel, colliders).AddComponent<WheelController>();
				Make(wheel, visual);
				Make("rim", Make("wheeltop", car, "wheeltop"), "rim").AddComponent<SpriteRenderer>().sprite = rims[0];
			}
			Make("suspension", car, "suspension");
			Make("flag", Make("flagtop", car, "flagtop"), "flag").AddComponent<SkinnedMeshRenderer>().materials[0].mainTexture = flags[0];
			var text = Make("3dtext", Make("text", car, "text"), "3dtext");
			text.AddComponent<TextMesh>();
			text.AddComponent<MeshRenderer>();
			Make("carglow", Make("led", car, "led"), "carglow").AddComponent<ParticleSystem>();
		}

		var ui = Make("Garage", null);
		var garage = ui.AddComponent<CarSelection>();
		foreach (var field in SceneObjects)
		{
			field.SetValue(garage, Make(field.Name, ui, active: !hiddenAtFirst.Contains(field.Name)));
		}
		Make("price", garage.buybutton).AddComponent<Text>();
		Make("coin", garage.buybutton);
		Make("gem", garage.buybutton);
		Make("price", garage.allthingsprice).AddComponent<Text>();
		Make("up", garage.changeallthingspanel);
		Make("down", garage.changeallthingspanel);
		foreach (var swatch in swatches)
		{
			Make(swatch.Key, garage.colorspanel).AddComponent<Image>().color = swatch.Value;
		}
		garage.cars = cars;
		garage.backObjectToInstantiate = "MainMenu";
		garage.nameofbutton = "";
		garage.carsprice = new[] { 0, 3000, 5000, 8000, 20, 30, 12000, 15000, 20000, 25000, 50, 60 };
		garage.priceforcustomization = Enumerable.Range(1, 13).Select(i => 500 * i).ToArray();
		garage.score = Make("score", ui).AddComponent<Text>();
		garage.gemstext = Make("gemstext", ui).AddComponent<Text>();
		garage.levelstext = Make("levelstext", ui).AddComponent<Text>();
		garage.musicslider = MakeSlider(ui, "musicslider", 0, 1);
		garage.soundslider = MakeSlider(ui, "soundslider", 0, 1);
		garage.tintslider = MakeSlider(ui, "tintslider", 0, 1);
		garage.speedslider = MakeSlider(ui, "speedslider", 0, 1);
		garage.brakeslider = MakeSlider(ui, "brakeslider", 0, 1);
		garage.tyreslider = MakeSlider(ui, "tyreslider", 1, 5);
		garage.tyreradiusslider = MakeSlider(ui, "tyreradiusslider", 1, 4);
		garage.springsliderfront = MakeSlider(ui, "springsliderfront", 1, 10);
		garage.springsliderrear = MakeSlider(ui, "springsliderrear", 1, 10);
		garage.changeallthingsslider = MakeSlider(garage.changeallthingspanel, "changeallthingsslider", 1, 13);
		garage.cartext = Make("cartext", garage.textpanel).AddComponent<InputField>();
		garage.carcolor = Assets("car", 12, n => new Material(n));
		garage.skybox = Assets("skybox", 2, n => new Material(n));
		garage.tyre = new Material("tyre");
		garage.glass = new Material("glass") { color = new Color(0, 0, 0, 0.1f) };
		garage.carsskins = skins;
		garage.flagtexture = flags;
		garage.rimstexture = rims;
		Call(garage, "Start");
		Call(garage, "Update");
		return garage;
	}

	static void Call(CarSelection garage, string method) => typeof(CarSelection).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(garage, null);

	/// <summary>
	/// Routes one line of input, "Handler [argument]", as the engine routes a UI event: the string
	/// argument where the handler takes one, the new value of the handler's slider or text field, or
	/// else the name of the pressed button. Then it runs a frame while the garage is there. An error
	/// in a handler is logged and the game goes on, as in the engine.
	/// </summary>
	public static void Send(CarSelection garage, string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		var handler = typeof(CarSelection).GetMethod(words[0]);
		if (handler == null || handler.DeclaringType != typeof(CarSelection))
		{
			Console.WriteLine("No handler named " + words[0] + ".");
			return;
		}
		if (storeGrants.Contains(words[0]))
		{
			// The store grants these only after a purchase, and the store here answers unpaid.
			Console.WriteLine("The store answers unpaid: nothing is granted.");
			return;
		}
		try
		{
			if (words[0] == "writecartext")
			{
				garage.cartext.text = arg ?? "";
			}
			else if (arg != null && sliderOf.ContainsKey(words[0]))
			{
				sliderOf[words[0]](garage).value = float.Parse(arg, CultureInfo.InvariantCulture);
			}
			else if (arg != null && handler.GetParameters().Length == 0)
			{
				EventSystem.current.SetSelectedGameObject(GameObject.Find(arg));
			}
			handler.Invoke(garage, handler.GetParameters().Length == 0 ? null : new object[] { arg });
		}
		catch (Exception e)
		{
			Console.WriteLine("Error in " + words[0] + ": " + (e.InnerException ?? e).Message);
		}
		if (garage)
		{
			Call(garage, "Update");
		}
	}

	static GameObject Part(GameObject parent, string name) => parent.transform.children.Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

	static string Shown(GameObject part) => part.activeSelf ? "" : " (hidden)";

	static string F(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

	/// <summary>
	/// The screen in a few lines: labels, the active buttons and panels, and the active car's
	/// customization and tuning.
	/// </summary>
	public static string State(CarSelection garage)
	{
		if (!garage)
		{
			var levels = GameObject.FindGameObjectWithTag("LevelSelection").GetComponent<CanvasGroup>();
			return "The garage is closed. LevelSelection alpha " + levels.alpha + ", interactable " + levels.interactable + "; previous screen built: " + (bool)GameObject.Find("MainMenu(Clone)");
		}
		int i = Constants.currentcar;
		var car = garage.cars[i];
		var wheel = Part(Part(car, "wheelcolliders"), "rearright").GetComponent<WheelController>();
		var front = Part(Part(car, "wheelcolliders"), "frontright").GetComponent<WheelController>();
		var rim = Part(Part(car, "wheeltop"), "rim");
		var flag = Part(Part(car, "flagtop"), "flag");
		var glow = Part(Part(car, "led"), "carglow");
		var text = Part(Part(car, "text"), "3dtext");
		var active = SceneObjects.Where(f => ((GameObject)f.GetValue(garage)).activeSelf).Select(f => f.Name);
		return "Car " + i + " | coins " + garage.score.text + " | gems " + garage.gemstext.text + " | " + garage.levelstext.text
			+ " | car price \"" + Part(garage.buybutton, "price").GetComponent<Text>().text + "\" | item " + garage.changeallthingsslider.value + " price \"" + Part(garage.allthingsprice, "price").GetComponent<Text>().text + "\""
			+ " | music " + F(garage.musicslider.value) + " sound " + F(AudioListener.volume) + "\n"
			+ "Active: " + string.Join(" ", active) + "\n"
			+ "Skin " + garage.carcolor[i].mainTexture?.name + " #" + ColorUtility.ToHtmlStringRGB(garage.carcolor[i].color)
			+ " | rims " + rim.GetComponent<SpriteRenderer>().sprite?.name + " #" + ColorUtility.ToHtmlStringRGB(rim.GetComponent<SpriteRenderer>().color) + Shown(rim)
			+ " | flag " + flag.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture?.name + Shown(flag)
			+ " | LED #" + ColorUtility.ToHtmlStringRGB(glow.GetComponent<ParticleSystem>().startColor) + Shown(glow)
			+ " | tint alpha " + F(garage.glass.color.a) + " | tyre #" + ColorUtility.ToHtmlStringRGB(garage.tyre.color)
			+ " | text \"" + text.GetComponent<TextMesh>().text + "\"" + Shown(text) + "\n"
			+ "Wheels: rimOffset " + F(wheel.rimOffset) + " spring rear " + F(wheel.springLength) + " front " + F(front.springLength) + " width " + F(wheel.wheel.width)
			+ " | suspension x " + F(Part(car, "suspension").transform.localScale.x) + " | wheel x " + F(Part(Part(car, "orignalcolliders"), "rearright").transform.localScale.x)
			+ " | speed " + F(garage.speedslider.value) + " brake " + F(garage.brakeslider.value);
	}
}

public static class Program
{
	public static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		var garage = GarageScene.Open();
		Console.WriteLine(GarageScene.State(garage));
		string line;
		while (!quit && garage && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				GarageScene.Send(garage, line);
				Console.WriteLine(GarageScene.State(garage));
			}
		}
		if (quit)
		{
			Console.WriteLine("The application quits.");
		}
	}
}
