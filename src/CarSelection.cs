/*
 * Runs the garage menu. It shows one car at a time from a tagged parent object and lets the player
 * buy cars with score or gems, pick a level, set music and sound volume, and customise, tune and
 * upgrade the shown car. Nearly all state lives in PlayerPrefs, keyed by a name plus
 * Constants.currentcar, and Constants carries the chosen car and level onward. Each time the car
 * changes, Start, Right and Left rerun a chain of check and apply methods that push saved values
 * onto the car's WheelController components, materials and tagged parts. getwheels has to run
 * before any method that uses the wheel, suspension or visual-wheel references. nameofbutton is
 * set by the panel openers and picks the branch taken by Changeallthings, Unlockcustomization,
 * applycustomization, checkunlock, changecolors and Reset.
 */
using System.Collections;
using System.Collections.Generic;
using NWH.WheelController3D;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Purchasing.MiniJSON;

/// <summary>
/// Other scripts reach the instance through the static instance field set in Awake. UI buttons and
/// sliders drive it through its public methods.
/// </summary>
public class CarSelection : MonoBehaviour
{

	/// <summary>
	/// Filled in Start from the children of the "cars"-tagged object, in child order. The array
	/// needs at least that many slots. An index here is the same number as Constants.currentcar and
	/// the suffix on per-car PlayerPrefs keys.
	/// </summary>
	public GameObject[] cars;
	public string nextObjectToInstantiate;
	public string backObjectToInstantiate;
	public string menutoenable;
	private GameObject carsparent;
	/// <summary>
	/// One price per car index. It is read as score for most cars and as gems for indices 4, 5, 10
	/// and 11, as CheckCarUnlock and Buy decide.
	/// </summary>
	public int[] carsprice;
	private GameObject cam;
	public GameObject campoint;
	public GameObject buybutton;
	public GameObject nextbutton;
	public Text score;
	public GameObject lockbutton;
	public Text levelstext;
	/// <summary>
	/// One material per car index. Skin textures and body colours are written straight onto it.
	/// </summary>
	public Material[] carcolor;
	public Material tyre;
	public GameObject rightlevelbutton;
	public GameObject leftlevelbutton;
	string buttonname;
	public Slider musicslider;
	public Slider soundslider;
	int rand;
	/// <summary>
	/// Start picks index 0 or 1 at random, so this array needs at least two entries.
	/// </summary>
	public Material[] skybox;
	public GameObject privacypolicy;
	public Slider tyreslider;
	public Slider springsliderfront;
	public Slider springsliderrear;
	public Slider tyreradiusslider;
	GameObject flag;
	public GameObject mainmenupanel;
	public GameObject unlockalllevels;
	public GameObject unlockallvehicles;
	public GameObject notenoughcash;
	public GameObject customizationpanel;
	public GameObject upgradationpanel;
	public GameObject Tunningpanel;
	public GameObject customizationopener;
	public GameObject upgradationopener;
	public GameObject tunningopener;
	public GameObject colorspanel;
	public GameObject tintpanel;
	public GameObject textpanel;
	public GameObject frontsuspension;
	public GameObject rearsuspension;
	public GameObject tyresoffset;
	public GameObject tyresradius;
	public Slider tintslider;
	public GameObject left;
	public GameObject right;
	public GameObject wheelcolliders;
	/// <summary>
	/// The visual wheel objects of the shown car. Their children's x scale follows the tyre width.
	/// </summary>
	private GameObject originalwheels;
	// The cars whose visual wheels checktyreradius has already widened.
	private List<GameObject> widenedwheels = new List<GameObject>();
	private GameObject rearright;
	private GameObject frontright;
	private GameObject rearleft;
	private GameObject frontleft;
	/// <summary>
	/// Every active object tagged "rim", collected in getwheels. applycustomization and
	/// changecolors recolour or reskin them.
	/// </summary>
	private GameObject[] rim;
	private float startval;
	private float startvalradius;
	private float lastvalue;
	private float checkpos;
	private float dis;
	public Texture[] carsskins;
	public InputField cartext;
	private GameObject textmesh;
	public Material glass;
	private ParticleSystem led;
	private Color mycol;
	private GameObject suspension;
	private bool tyresliderdown;
	public Texture[] flagtexture;
	public Sprite[] rimstexture;
	public string nameofbutton;
	/// <summary>
	/// Zero-based index of the skin last previewed or applied, that is, the picker slider value
	/// minus one. applycustomization compares it with the saved unlock value.
	/// </summary>
	public static int currentcarskin;
	public static int currentflag;
	public static int currentrim;
	/// <summary>
	/// Assigned in Awake. If more than one instance wakes, the last one to do so is kept.
	/// </summary>
	public static CarSelection instance;
	/// <summary>
	/// Shared picker for skins, flags and rims. Changeallthings keeps it between 0 and 13, and its
	/// value minus one selects the texture or sprite.
	/// </summary>
	public Slider changeallthingsslider;
	public GameObject changeallthingspanel;
	float sliderval;
	public GameObject allthingsprice;
	public GameObject allthingsbuy;
	/// <summary>
	/// Indexed by the picker value minus one, so slider step 1 reads entry 0.
	/// </summary>
	public int[] priceforcustomization;
	public GameObject back;
	public Text gemstext;
	public GameObject tuninglockimage;
	private GameObject carpos;
	private GameObject leds;
	public Slider speedslider;
	public Slider brakeslider;
	void Awake()
	{
		// Set before any Start runs, so other components can use CarSelection.instance from their
		// own Start.
		instance = this;
	}
	// Use this for initialization
	void Start()
	{
		tyresliderdown = false;

		// A missing "privacy" key reads as 0, so the policy panel shows until Accept stores 1.
		if (PlayerPrefs.GetInt("privacy") == 0)
		{
			privacypolicy.SetActive(true);
		}
		else
		{
			privacypolicy.SetActive(false);
		}
		// "checkvolume" is 0 only before the first run. This block seeds half volume and a
		// starting score of 5000 once, then sets the flag so it never repeats.
		if (PlayerPrefs.GetInt("checkvolume") == 0)
		{
			PlayerPrefs.SetFloat("music", 0.5f);
			PlayerPrefs.SetFloat("sound", 0.5f);
			PlayerPrefs.SetInt("score", 5000);
			PlayerPrefs.SetInt("checkvolume", 1);
		}
		Time.timeScale = 1;
		// Starts on the highest playable level. For example, 3 unlocked levels make level 4
		// current. levels and Rightlevel use the same unlocklevels + 1 ceiling.
		Constants.currentlevel = PlayerPrefs.GetInt("unlocklevels") + 1;
		Time.timeScale = 1;
		// The integer overload of Random.Range excludes its upper bound, so rand is 0 or 1.
		rand = UnityEngine.Random.Range(0, 2);
		RenderSettings.skybox = skybox[rand];
		carsparent = GameObject.FindGameObjectWithTag("cars");
		// Every child is switched on here, and the loop below switches all but the current car
		// back off. The current car therefore ends up active whatever state it was saved in.
		for (int i = 0; i < carsparent.transform.GetChildCount(); i++)
		{
			cars[i] = carsparent.transform.GetChild(i).gameObject;
			cars[i].SetActive(true);
		}
		// Only car 0 gets a default plate text. Other cars read an empty string until writecartext
		// saves one.
		if (PlayerPrefs.GetString("textcar" + 0) == string.Empty)
		{
			PlayerPrefs.SetString("textcar" + 0, "4 X 4");
		}
		// This lookup runs while every car is still active, before the loop below hides the
		// others.
		led = GameObject.FindGameObjectWithTag("carglow").GetComponent<ParticleSystem>();
		for (int i = 0; i < cars.Length; i++)
		{
			if (Constants.currentcar != i)
			{
				cars[i].SetActive(false);
			}
		}
		score.text = PlayerPrefs.GetInt("score").ToString();
		gemstext.text = PlayerPrefs.GetInt("gems").ToString();
		CheckCarUnlock();
		// Lifts the shown car 0.5 above its current local height. Right and Left do the same on
		// every switch.
		cars[Constants.currentcar].transform.localPosition = new Vector3(cars[Constants.currentcar].transform.localPosition.x, cars[Constants.currentcar].transform.localPosition.y + 0.5f, cars[Constants.currentcar].transform.localPosition.z);
		levels();
		musicslider.value = PlayerPrefs.GetFloat("music");
		soundslider.value = PlayerPrefs.GetFloat("sound");
		carpos = GameObject.FindGameObjectWithTag("carpos");
		Music();
		Sound();
		// Must come before the check and apply calls below, since they dereference the wheel,
		// suspension, flag and text references it fills.
		getwheels();
		checkcustomizationdefault();
		Applyskin();
		checkunlock();
		checktyreradius();
		checkupgradation();
		checktuning();
		ChangeSpringval();
		ApplyText();
		Applyflag();
		Applyled();
		applyrims();
		// Every car's "carchecked" is reset to 0, which makes checktyresgap reapply its saved rim
		// offset once, on entry or when the car is first shown.
		for (int i = 0; i < cars.Length; i++)
		{
			PlayerPrefs.SetInt("carchecked" + i, 0);
		}
		// Runs after the reset above, so the saved rim offset and suspension widening are applied
		// to the first car shown.
		checktyresgap();
		startval = 0;
		startvalradius = 0;
	}
	// Update is called once per frame
	void Update()
	{
		dis = tyreslider.value - startval;

		if (!mainmenupanel.activeSelf)
		{
			if (left.activeSelf)
			{
				left.SetActive(false);
			}
			if (right.activeSelf)
			{
				right.SetActive(false);
			}
			if (unlockalllevels.activeSelf)
			{
				unlockalllevels.SetActive(false);
			}
			if (unlockallvehicles.activeSelf)
			{
				unlockallvehicles.SetActive(false);

			}
		}
		else
		{
			if (!left.activeSelf)
			{
				left.SetActive(true);
			}
			if (!right.activeSelf)
			{
				right.SetActive(true);
			}
			if (!unlockalllevels.activeSelf)
			{
				unlockalllevels.SetActive(true);
			}
			if (!unlockallvehicles.activeSelf)
			{
				unlockallvehicles.SetActive(true);

			}
			if (allthingsbuy.activeSelf)
			{
				allthingsbuy.SetActive(false);
			}
			if (allthingsprice.activeSelf)
			{
				allthingsprice.SetActive(false);
			}
		}
		if (mainmenupanel.activeSelf)
		{
			back.SetActive(false);
		}
		else
		{
			back.SetActive(true);
		}
	}
	/// <summary>
	/// Steps to the next car, wrapping past the end. With 12 cars, index 11 goes to 0. Only the new
	/// car stays active, so the tag lookups in getwheels and the apply methods then find that car's
	/// parts.
	/// </summary>
	public void Right()
	{
		Constants.currentcar = Constants.currentcar + 1;
		if (Constants.currentcar == cars.Length)
		{
			Constants.currentcar = 0;
		}
		for (int i = 0; i < cars.Length; i++)
		{
			if (Constants.currentcar == i)
			{
				cars[i].SetActive(true);
			}
			else
			{
				cars[i].SetActive(false);
			}
		}
		cars[Constants.currentcar].transform.localPosition = new Vector3(cars[Constants.currentcar].transform.localPosition.x, cars[Constants.currentcar].transform.localPosition.y + 0.5f, cars[Constants.currentcar].transform.localPosition.z);
		UIManager.Instance.btnsound();
		CheckCarUnlock();
		Applyskin();
		// Rebinds the wheel references to the newly active car before the spring, width and offset
		// methods below use them.
		getwheels();
		checkcustomizationdefault();
		ChangeSpringval();
		checktyreradius();
		checktyresgap();
		checkunlock();
		checkupgradation();
		checktuning();
		ApplyText();
		Applyflag();
		Applyled();
		applyrims();
	}
	public void Fearless()
	{
		// Opens the given store page through Application.OpenURL.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixmetec.fearlessbikerider");
	}
	public void Monstertruck()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixmetec.monstertrucktwistytracks");
	}
	public void Accept()
	{
		// Stored as 1 so Start hides the privacy panel on later launches.
		PlayerPrefs.SetInt("privacy", 1);
	}
	/// <summary>
	/// Steps to the previous car, wrapping below zero. Index 0 goes to cars.Length - 1. The refresh
	/// chain afterwards mirrors Right.
	/// </summary>
	public void Left()
	{
		Constants.currentcar = Constants.currentcar - 1;
		if (Constants.currentcar < 0)
		{
			Constants.currentcar = cars.Length - 1;
		}
		for (int i = 0; i < cars.Length; i++)
		{
			if (Constants.currentcar == i)
			{
				cars[i].SetActive(true);
			}
			else
			{
				cars[i].SetActive(false);
			}
		}
		cars[Constants.currentcar].transform.localPosition = new Vector3(cars[Constants.currentcar].transform.localPosition.x, cars[Constants.currentcar].transform.localPosition.y + 0.5f, cars[Constants.currentcar].transform.localPosition.z);
		UIManager.Instance.btnsound();

		CheckCarUnlock();
		Applyskin();
		getwheels();
		checkcustomizationdefault();
		ChangeSpringval();
		checktyresgap();
		checkunlock();
		checktyreradius();
		checkupgradation();
		checktuning();
		ApplyText();
		Applyflag();
		Applyled();
		applyrims();
	}
	public void Next()
	{

		// Reveals the level-selection canvas group by restoring its alpha, input and raycast
		// blocking, then destroys this menu object.
		GameObject.FindGameObjectWithTag("LevelSelection").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.FindGameObjectWithTag("LevelSelection").GetComponent<CanvasGroup>().interactable = true;
		GameObject.FindGameObjectWithTag("LevelSelection").GetComponent<CanvasGroup>().blocksRaycasts = true;
		UIManager.Instance.btnsound();
		Destroy(gameObject);
	}
	public void Back()
	{
		// Builds the previous screen from the prefab name through UIManager before this object is
		// destroyed.
		UIManager.InstantitatePrefab(backObjectToInstantiate);
		UIManager.Instance.btnsound();
		Destroy(gameObject);
	}
	public void RaateUS()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixmetec.offroadfantasyadventureseries");
	}
	/// <summary>
	/// A car counts as owned when "unlockcar" + index holds its own index. A missing key reads 0,
	/// so car 0 counts as owned from the start. Car 3 with no key reads 0, not 3, so it shows as
	/// locked.
	/// </summary>
	void CheckCarUnlock()
	{

		if (PlayerPrefs.GetInt("unlockcar" + Constants.currentcar) == Constants.currentcar)
		{
			if (buybutton.activeSelf)
			{
				buybutton.SetActive(false);

			}
			if (lockbutton.activeSelf)
			{
				lockbutton.SetActive(false);
			}
			if (!nextbutton.activeSelf)
			{
				nextbutton.SetActive(true);
			}
		}
		else
		{
			if (!buybutton.activeSelf)
			{
				buybutton.SetActive(true);

			}
			if (!lockbutton.activeSelf)
			{
				lockbutton.SetActive(true);
			}
			if (nextbutton.activeSelf)
			{
				nextbutton.SetActive(false);
			}
		}
		if (buybutton.activeSelf)
		{
			// Cars 4, 5, 10 and 11 are priced in gems. The buy button's first child holds the
			// price text. Child 1 is shown for score prices and child 2 for gem prices.
			if (Constants.currentcar != 4 && Constants.currentcar != 5  && Constants.currentcar != 10 && Constants.currentcar != 11 )
			{
				buybutton.transform.GetChild(0).GetComponent<Text>().text = "$" + carsprice[Constants.currentcar].ToString();
				if (!buybutton.transform.GetChild(1).gameObject.activeSelf)
				{
					buybutton.transform.GetChild(1).gameObject.SetActive(true);
				}
				if (buybutton.transform.GetChild(2).gameObject.activeSelf)
				{
					buybutton.transform.GetChild(2).gameObject.SetActive(false);
				}

			}
			else
			{
				buybutton.transform.GetChild(0).GetComponent<Text>().text = "Gems " + carsprice[Constants.currentcar].ToString();
				if (!buybutton.transform.GetChild(2).gameObject.activeSelf)
				{
					buybutton.transform.GetChild(2).gameObject.SetActive(true);
				}
				if (buybutton.transform.GetChild(1).gameObject.activeSelf)
				{
					buybutton.transform.GetChild(1).gameObject.SetActive(false);
				}

			}

		}
	}
	/// <summary>
	/// Charges score, or gems for cars 4, 5, 10 and 11. A balance equal to the price is enough. On
	/// success it stores the ownership marker; otherwise it shows the not-enough-cash popup. It
	/// then refreshes the buttons.
	/// </summary>
	public void Buy()
	{
		Debug.Log(PlayerPrefs.GetInt("score"));
		Debug.Log(carsprice[Constants.currentcar]);
		if (Constants.currentcar != 4 && Constants.currentcar != 5 && Constants.currentcar != 10 && Constants.currentcar != 11 )
		{
			if (PlayerPrefs.GetInt("score") >= carsprice[Constants.currentcar])
			{
				PlayerPrefs.SetInt("unlockcar" + Constants.currentcar, Constants.currentcar);
				PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - carsprice[Constants.currentcar]);
				score.text = PlayerPrefs.GetInt("score").ToString();
			}
			else if (!notenoughcash.activeSelf)
			{
				notenoughcash.SetActive(true);
			}

		}
		else
		{
			if (PlayerPrefs.GetInt("gems") >= carsprice[Constants.currentcar])
			{
				PlayerPrefs.SetInt("unlockcar" + Constants.currentcar, Constants.currentcar);
				PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") - carsprice[Constants.currentcar]);
				score.text = PlayerPrefs.GetInt("score").ToString();
			}
			else if (!notenoughcash.activeSelf)
			{
				notenoughcash.SetActive(true);
			}
		}

		CheckCarUnlock();
		UIManager.Instance.btnsound();
	}
	public void BuyInapp()
	{
		// Marks car indices 0 to 11 as owned. Any car beyond index 11 is left as it was.
		for (int i = 0; i < 12; i++)
		{
			PlayerPrefs.SetInt("unlockcar" + i, i);
		}
		CheckCarUnlock();
	}
	/// <summary>
	/// Shows "Level" plus the number. The right arrow hides at the highest unlocked level and the
	/// left arrow at level 1, so the two buttons bound the range from 1 to unlocklevels + 1.
	/// </summary>
	void levels()
	{
		levelstext.text = "Level" + Constants.currentlevel.ToString();
		if (Constants.currentlevel == PlayerPrefs.GetInt("unlocklevels") + 1)
		{
			rightlevelbutton.SetActive(false);
		}
		else
		{
			rightlevelbutton.SetActive(true);
		}
		if (Constants.currentlevel == 1)
		{
			leftlevelbutton.SetActive(false);
		}
		else
		{
			leftlevelbutton.SetActive(true);
		}
	}
	/// <summary>
	/// Raises the level by one, up to unlocklevels + 1, and refreshes the label and arrows.
	/// </summary>
	public void Rightlevel()
	{
		if (Constants.currentlevel < PlayerPrefs.GetInt("unlocklevels") + 1)
		{
			Constants.currentlevel = Constants.currentlevel + 1;
			levels();
		}

	}
	/// <summary>
	/// Lowers the level by one, down to 1.
	/// </summary>
	public void Leftlevel()
	{
		if (Constants.currentlevel > 1)
		{
			Constants.currentlevel = Constants.currentlevel - 1;
			levels();
		}
	}
	public void Quit()
	{
		UIManager.Instance.btnsound();
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit();
	}
	public void Music()
	{
		// Music volume is applied to the AudioSource on the object tagged MainCamera and saved for
		// the next Start.
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().volume = musicslider.value;
		PlayerPrefs.SetFloat("music", musicslider.value);
	}
	public void Sound()
	{
		// AudioListener.volume scales every sound in the scene, not just effects.
		AudioListener.volume = soundslider.value;
		PlayerPrefs.SetFloat("sound", soundslider.value);
	}
	IEnumerator checkvall()
	{
		yield return new WaitForSeconds(0.3f);
	}
	/// <summary>
	/// Finds the shown car's parts by tag. FindGameObjectWithTag only returns active objects, so
	/// this has to run after the other cars are deactivated. The wheel collider children are taken
	/// in a fixed order: rear right, front right, rear left, front left.
	/// </summary>
	void getwheels()
	{
		wheelcolliders = GameObject.FindGameObjectWithTag("wheelcolliders");
		originalwheels = GameObject.FindGameObjectWithTag("orignalcolliders");
		flag = GameObject.FindGameObjectWithTag("flag");
		rearright = wheelcolliders.transform.GetChild(0).gameObject;
		frontright = wheelcolliders.transform.GetChild(1).gameObject;
		rearleft = wheelcolliders.transform.GetChild(2).gameObject;
		frontleft = wheelcolliders.transform.GetChild(3).gameObject;
		suspension = GameObject.FindGameObjectWithTag("suspension");
		textmesh = GameObject.FindGameObjectWithTag("3dtext");
		rim = GameObject.FindGameObjectsWithTag("rim");
		// Restores the offset slider from its separately saved step, not from the offset itself.
		tyreslider.value = PlayerPrefs.GetFloat("tyredisslider" + Constants.currentcar);
		// Maps a saved width to a slider step: 0.40 gives 1, 0.43 gives 2, 0.46 gives 3 and 0.49
		// gives 4. The comparisons are exact float equality, so any other stored value leaves the
		// slider where it was.
		if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.40f)
		{
			tyreradiusslider.value = 1;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.43f)
		{
			tyreradiusslider.value = 2;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.46f)
		{
			tyreradiusslider.value = 3;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.49f)
		{
			tyreradiusslider.value = 4;
		}

	}
	public void pointerup()
	{
		lastvalue = springsliderfront.value;
	}
	public void changetint()
	{
		// Only the alpha of the shared glass material changes. Its RGB stays as last set.
		mycol = glass.color;
		mycol.a = tintslider.value;
		glass.color = mycol;
	}
	public void tyresliderrdown()
	{
		tyresliderdown = true;
	}
	public void tyresliderup()
	{

		tyresliderdown = false;

	}
	/// <summary>
	/// Opens the rear spring panel in place of the tuning menu. An unset rear spring defaults to 5,
	/// which ChangeSpringval and changespringvaluerear turn into a length of 0.5.
	/// </summary>
	public void Rearsuspensionopener()
	{
		rearsuspension.SetActive(true);
		Tunningpanel.SetActive(false);
		if (PlayerPrefs.GetFloat("springrear" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetFloat("springrear" + Constants.currentcar, 5);
		}
		springsliderrear.value = PlayerPrefs.GetFloat("springrear" + Constants.currentcar);
		Debug.LogError("rear" + springsliderrear.value);
	}
	/// <summary>
	/// Same as the rear opener, but for the front spring key "spring".
	/// </summary>
	public void Frontsuspensionopener()
	{
		frontsuspension.SetActive(true);
		Tunningpanel.SetActive(false);
		Debug.LogError(PlayerPrefs.GetFloat("spring" + Constants.currentcar));
		if (PlayerPrefs.GetFloat("spring" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetFloat("spring" + Constants.currentcar, 5);
		}
		springsliderfront.value = PlayerPrefs.GetFloat("spring" + Constants.currentcar);
		Debug.LogError("rear" + springsliderfront.value);
	}
	/// <summary>
	/// Maps the saved rim offset to a slider step: 0 gives 1, 0.05 gives 2, up to 0.20 giving 5. A
	/// missing key also reads 0, so it shows step 1.
	/// </summary>
	public void tyresoffsetopener()
	{
		tyresoffset.SetActive(true);
		Tunningpanel.SetActive(false);
		Debug.LogError(PlayerPrefs.GetFloat("tyredis" + Constants.currentcar));
		if (PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) == 0)
		{
			tyreslider.value = 1;
		}
		else if (PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) == 0.05f)
		{
			tyreslider.value = 2;
		}
		else if (PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) == 0.1f)
		{
			tyreslider.value = 3;
		}
		else if (PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) == 0.15f)
		{
			tyreslider.value = 4;
		}
		else if (PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) == 0.20f)
		{
			tyreslider.value = 5;
		}
	}
	/// <summary>
	/// Uses the same width-to-step mapping as getwheels.
	/// </summary>
	public void tyresradiusopener()
	{
		tyresradius.SetActive(true);
		Tunningpanel.SetActive(false);
		if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.40f)
		{
			tyreradiusslider.value = 1;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.43f)
		{
			tyreradiusslider.value = 2;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.46f)
		{
			tyreradiusslider.value = 3;
		}
		else if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0.49f)
		{
			tyreradiusslider.value = 4;
		}
	}
	/// <summary>
	/// Each step adds 0.05 to all four rim offsets and 0.1 to the suspension's x scale, which is
	/// twice the offset, matching checktyresgap. It also moves the slider one step. Steps stop once
	/// the rear-right offset reaches 0.2, and the saved offset is read back from that wheel.
	/// </summary>
	public void IncreaseGap()
	{
		if (rearright.GetComponent<WheelController>().rimOffset < 0.2f)
		{
			rearright.GetComponent<WheelController>().rimOffset += 0.05f;
			frontright.GetComponent<WheelController>().rimOffset += 0.05f;
			rearleft.GetComponent<WheelController>().rimOffset += 0.05f;
			frontleft.GetComponent<WheelController>().rimOffset += 0.05f;
			suspension.transform.localScale = new Vector3(suspension.transform.localScale.x + 0.1f, suspension.transform.localScale.y, suspension.transform.localScale.z);
			Constants.tyredistance += 0.05f;
			PlayerPrefs.SetFloat("tyredis" + Constants.currentcar, rearright.GetComponent<WheelController>().rimOffset);
			tyreslider.value += 1;
			// The slider step is saved separately because checktyresgap and getwheels restore the
			// slider from this key.
			PlayerPrefs.SetFloat("tyredisslider" + Constants.currentcar, tyreslider.value);
			Debug.Log("gapshouldadd" + PlayerPrefs.GetFloat("tyredis" + Constants.currentcar));
		}
	}
	/// <summary>
	/// Reverses IncreaseGap one step, down to an offset of 0. The float steps down from 0.20 leave a
	/// few billionths rather than 0, so anything under a hundredth counts as 0.
	/// </summary>
	public void DecreaseGap()
	{
		if (rearright.GetComponent<WheelController>().rimOffset > 0.01f)
		{
			rearright.GetComponent<WheelController>().rimOffset -= 0.05f;
			frontright.GetComponent<WheelController>().rimOffset -= 0.05f;
			rearleft.GetComponent<WheelController>().rimOffset -= 0.05f;
			frontleft.GetComponent<WheelController>().rimOffset -= 0.05f;
			// Shrinks the suspension by the same 0.1 that IncreaseGap added, keeping its width at
			// twice the offset.
			suspension.transform.localScale = new Vector3(suspension.transform.localScale.x - 0.1f, suspension.transform.localScale.y, suspension.transform.localScale.z);
			Constants.tyredistance -= 0.05f;
			PlayerPrefs.SetFloat("tyredis" + Constants.currentcar, rearright.GetComponent<WheelController>().rimOffset);

			tyreslider.value -= 1;
			PlayerPrefs.SetFloat("tyredisslider" + Constants.currentcar, tyreslider.value);
			Debug.Log("gapshouldadd" + PlayerPrefs.GetFloat("tyredis" + Constants.currentcar));
		}
	}
	/// <summary>
	/// Applies the saved offset only while "carchecked" for this car is 0, then sets it to 1. The
	/// suspension widening is additive, so repeating it on every switch would keep growing the
	/// suspension. An offset of 0.10 adds 0.2 to the x scale, the same as two IncreaseGap steps.
	/// </summary>
	void checktyresgap()
	{
		tyreslider.value = PlayerPrefs.GetFloat("tyredisslider" + Constants.currentcar);
		if (PlayerPrefs.GetInt("carchecked" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetInt("carchecked" + Constants.currentcar, 1);
			rearright.GetComponent<WheelController>().rimOffset = PlayerPrefs.GetFloat("tyredis" + Constants.currentcar);
			frontright.GetComponent<WheelController>().rimOffset = PlayerPrefs.GetFloat("tyredis" + Constants.currentcar);
			rearleft.GetComponent<WheelController>().rimOffset = PlayerPrefs.GetFloat("tyredis" + Constants.currentcar);
			frontleft.GetComponent<WheelController>().rimOffset = PlayerPrefs.GetFloat("tyredis" + Constants.currentcar);
			suspension.transform.localScale = new Vector3(suspension.transform.localScale.x + PlayerPrefs.GetFloat("tyredis" + Constants.currentcar) * 2, suspension.transform.localScale.y, suspension.transform.localScale.z);

		}
	}
	/// <summary>
	/// Spring length is the slider value divided by 10; for example, 5 gives 0.5. Children 1 and 3
	/// are the front wheels in getwheels' order.
	/// </summary>
	public void changespringvaluefront()
	{
		float spring = springsliderfront.value / 10;
		Debug.Log(spring);
		wheelcolliders.transform.GetChild(1).GetComponent<WheelController>().springLength = spring;
		wheelcolliders.transform.GetChild(3).GetComponent<WheelController>().springLength = spring;
		PlayerPrefs.SetFloat("spring" + Constants.currentcar, springsliderfront.value);

	}
	/// <summary>
	/// Rear counterpart: children 0 and 2 are the rear wheels. The value is divided by 10 in the
	/// same way.
	/// </summary>
	public void changespringvaluerear()
	{
		float spring = springsliderrear.value / 10;
		Debug.Log(spring);
		wheelcolliders.transform.GetChild(0).GetComponent<WheelController>().springLength = spring;
		wheelcolliders.transform.GetChild(2).GetComponent<WheelController>().springLength = spring;
		PlayerPrefs.SetFloat("springrear" + Constants.currentcar, springsliderrear.value);
	}
	/// <summary>
	/// Widens all four wheels by 0.03 per step while the rear-right width is below 0.49, for
	/// example 0.40 → 0.43 → 0.46 → 0.49. Each step also adds 0.07 to every visual wheel's x scale.
	/// The saved width is updated by adding 0.03 to the stored value, not by copying the wheel's
	/// width.
	/// </summary>
	public void tyreradiusincrease()
	{
		if (rearright.GetComponent<WheelController>().wheel.width < 0.49)
		{
			tyreradiusslider.value += 1;
			rearright.GetComponent<WheelController>().wheel.width += 0.03f;
			rearleft.GetComponent<WheelController>().wheel.width += 0.03f;
			frontright.GetComponent<WheelController>().wheel.width += 0.03f;
			frontleft.GetComponent<WheelController>().wheel.width += 0.03f;

			for (int i = 0; i < originalwheels.transform.GetChildCount(); i++)
			{
				originalwheels.transform.GetChild(i).localScale = new Vector3(originalwheels.transform.GetChild(i).localScale.x + 0.07f, originalwheels.transform.GetChild(i).localScale.y, originalwheels.transform.GetChild(i).localScale.z);
				Debug.Log("radius" + originalwheels.transform.GetChildCount());
			}
			PlayerPrefs.SetFloat("tyreradius" + Constants.currentcar, PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) + 0.03f);
		}
		Debug.Log("tyreradius" + PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar));
	}
	/// <summary>
	/// Reverses one tyreradiusincrease step while the width is above 0.42, so it bottoms out at
	/// 0.40.
	/// </summary>
	public void Tyreradiusdecrease()
	{
		if (rearright.GetComponent<WheelController>().wheel.width > 0.42)
		{
			tyreradiusslider.value -= 1;
			rearright.GetComponent<WheelController>().wheel.width -= 0.03f;
			rearleft.GetComponent<WheelController>().wheel.width -= 0.03f;
			frontright.GetComponent<WheelController>().wheel.width -= 0.03f;
			frontleft.GetComponent<WheelController>().wheel.width -= 0.03f;
			for (int i = 0; i < originalwheels.transform.GetChildCount(); i++)
			{
				originalwheels.transform.GetChild(i).localScale = new Vector3(originalwheels.transform.GetChild(i).localScale.x - 0.07f, originalwheels.transform.GetChild(i).localScale.y, originalwheels.transform.GetChild(i).localScale.z);
			}
			PlayerPrefs.SetFloat("tyreradius" + Constants.currentcar, PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) - 0.03f);
		}
		Debug.Log("tyreradius" + PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar));
	}
	/// <summary>
	/// An unset width becomes 0.40. The visual wheels' x scale is then increased by width × 0.13,
	/// e.g. 0.40 → +0.052, once per car while the garage is open.
	/// </summary>
	void checktyreradius()
	{
		if (PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetFloat("tyreradius" + Constants.currentcar, 0.40f);

		}
		// Every wheel takes the saved width. A car never adjusted gets the 0.40 default set just
		// above.
		rearright.GetComponent<WheelController>().wheel.width = PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar);
		frontright.GetComponent<WheelController>().wheel.width = PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar);
		rearleft.GetComponent<WheelController>().wheel.width = PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar);
		frontleft.GetComponent<WheelController>().wheel.width = PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar);
		if (!widenedwheels.Contains(originalwheels))
		{
			widenedwheels.Add(originalwheels);
			for (int i = 0; i < originalwheels.transform.GetChildCount(); i++)
			{
				originalwheels.transform.GetChild(i).localScale = new Vector3(originalwheels.transform.GetChild(i).localScale.x + PlayerPrefs.GetFloat("tyreradius" + Constants.currentcar) * 0.13f, originalwheels.transform.GetChild(i).localScale.y, originalwheels.transform.GetChild(i).localScale.z);
			}
		}
	}
	public void Customization()
	{
		mainmenupanel.SetActive(false);
		customizationpanel.SetActive(true);
	}
	/// <summary>
	/// Tuning is unlocked per car with the same "key equals own index" rule as cars, so car 0's
	/// tuning reads as unlocked by default. Buying costs 25000 and needs a strictly larger balance.
	/// A balance of exactly 25000 matches neither the buy branch nor the popup branch, so nothing
	/// happens.
	/// </summary>
	public void Tunning()
	{
		if (PlayerPrefs.GetInt("unlocktuning" + Constants.currentcar) == Constants.currentcar)
		{
			mainmenupanel.SetActive(false);
			Tunningpanel.SetActive(true);
			checktuning();
		}

		else if (PlayerPrefs.GetInt("score") > 25000)
		{
			PlayerPrefs.SetInt("unlocktuning" + Constants.currentcar, Constants.currentcar);
			PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 25000);
			score.text = PlayerPrefs.GetInt("score").ToString();
			mainmenupanel.SetActive(false);
			Tunningpanel.SetActive(true);
			checktuning();
		}
		else if (PlayerPrefs.GetInt("score") < 25000)
		{
			notenoughcash.SetActive(true);
		}
	}
	public void tuninginapp()
	{
		// Unlocks tuning for car indices 0 to 11 and refreshes the lock image for the shown car.
		for (int i = 0; i < 12; i++)
		{
			PlayerPrefs.SetInt("unlocktuning" + i, i);
		}
		checktuning();
	}
	/// <summary>
	/// Fills unset spring keys with 5 and applies them divided by 10 to each wheel: rear wheels
	/// from "springrear", front wheels from "spring".
	/// </summary>
	void ChangeSpringval()
	{
		if (PlayerPrefs.GetFloat("springrear" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetFloat("springrear" + Constants.currentcar, 5);
		}
		if (PlayerPrefs.GetFloat("spring" + Constants.currentcar) == 0)
		{
			PlayerPrefs.SetFloat("spring" + Constants.currentcar, 5);
		}
		rearright.GetComponent<WheelController>().springLength = PlayerPrefs.GetFloat("springrear" + Constants.currentcar) / 10;
		frontright.GetComponent<WheelController>().springLength = PlayerPrefs.GetFloat("spring" + Constants.currentcar) / 10;
		rearleft.GetComponent<WheelController>().springLength = PlayerPrefs.GetFloat("springrear" + Constants.currentcar) / 10;
		frontleft.GetComponent<WheelController>().springLength = PlayerPrefs.GetFloat("spring" + Constants.currentcar) / 10;
	}
	/// <summary>
	/// Hides the tuning lock image when the shown car's tuning is unlocked, using the same rule as
	/// Tunning.
	/// </summary>
	void checktuning()
	{
		if (PlayerPrefs.GetInt("unlocktuning" + Constants.currentcar) == Constants.currentcar)
		{
			if (tuninglockimage.activeSelf)
			{
				tuninglockimage.SetActive(false);

			}
		}
		else
		{
			if (!tuninglockimage.activeSelf)
			{
				tuninglockimage.SetActive(true);

			}
		}
	}
	/// <summary>
	/// Stores which picker is open; later switches on nameofbutton depend on it. The colour
	/// swatches are hidden only for flags. The picker resets to step 1, which selects texture index
	/// 0.
	/// </summary>
	public void Opencustomizationbutton(string name)
	{
		nameofbutton = name;
		changeallthingspanel.SetActive(true);
		if (nameofbutton != "Flags")
		{
			colorspanel.SetActive(true);
		}
		else
		{
			colorspanel.SetActive(false);
		}
		customizationpanel.SetActive(false);
		changeallthingsslider.value = 1;
		checkunlock();
	}
	public void openledsortires(string name)
	{
		nameofbutton = name;
		colorspanel.SetActive(true);
		customizationpanel.SetActive(false);
		checkunlock();
		Debug.Log("name" + nameofbutton);
		// Once the LED has been bought, opening its panel switches the glow default on and shows
		// the glow child.
		if (nameofbutton == "led" && PlayerPrefs.GetInt("led") == 1)
		{
			PlayerPrefs.SetInt("carleddefault", 1);
			GameObject led = GameObject.FindGameObjectWithTag("led");
			if (!led.transform.GetChild(0).gameObject.activeSelf)
			{
				led.transform.GetChild(0).gameObject.SetActive(true);
			}
		}

	}
	public void opentint(string name)
	{
		nameofbutton = name;
		colorspanel.SetActive(true);
		tintpanel.SetActive(true);
		customizationpanel.SetActive(false);
		checkunlock();
	}
	public void opentext(string name)
	{
		// Once the plate text has been bought, opening its panel switches its default on so
		// ApplyText restores it on later car switches.
		if (PlayerPrefs.GetInt("text") == 1)
		{
			PlayerPrefs.SetInt("cartextdefault", 1);
		}
		nameofbutton = name;
		colorspanel.SetActive(true);
		textpanel.SetActive(true);
		customizationpanel.SetActive(false);
		checkunlock();
	}
	/// <summary>
	/// Closes only the first open panel found, in a fixed order. Tint and text panels sit over the
	/// colour panel, so they are tested before it. Leaving any customisation picker calls
	/// applycustomization, which reverts a preview of an item not bought. The customisation
	/// defaults are then checked again.
	/// </summary>
	public void AllBack()
	{

		if (customizationpanel.activeSelf) // main menu custoomization panel
		{
			customizationpanel.SetActive(false);
			mainmenupanel.SetActive(true);
		}
		else if (Tunningpanel.activeSelf)  //main menu tunning panel
		{
			Tunningpanel.SetActive(false);
			mainmenupanel.SetActive(true);
		}
		else if (upgradationpanel.activeSelf)  //main menu upgradation panel
		{
			upgradationpanel.SetActive(false);
			mainmenupanel.SetActive(true);
		}
		else if (customizationopener.activeSelf) //panel coming on customization choises opening colors panel
		{
			customizationopener.SetActive(false);
			colorspanel.SetActive(false);
			customizationpanel.SetActive(true);
			applycustomization();
			if (allthingsbuy.activeSelf)
			{
				allthingsbuy.SetActive(false);
			}
			if (allthingsprice.activeSelf)
			{
				allthingsprice.SetActive(false);
			}
		}
		else if (tintpanel.activeSelf) //panel coming on customization choises opening tint panel
		{
			tintpanel.SetActive(false);
			colorspanel.SetActive(false);
			customizationpanel.SetActive(true);
			applycustomization();
			if (allthingsbuy.activeSelf)
			{
				allthingsbuy.SetActive(false);
			}
			if (allthingsprice.activeSelf)
			{
				allthingsprice.SetActive(false);
			}
		}
		else if (textpanel.activeSelf)  //panel coming on customization choises opening text panel
		{
			textpanel.SetActive(false);
			colorspanel.SetActive(false);
			customizationpanel.SetActive(true);
			applycustomization();
			if (allthingsbuy.activeSelf)
			{
				allthingsbuy.SetActive(false);
			}
			if (allthingsprice.activeSelf)
			{
				allthingsprice.SetActive(false);
			}
		}
		else if (colorspanel.activeSelf) //panel coming on customization choises opening color
		{
			colorspanel.SetActive(false);

			customizationpanel.SetActive(true);
			applycustomization();
			if (allthingsbuy.activeSelf)
			{
				allthingsbuy.SetActive(false);
			}
			if (allthingsprice.activeSelf)
			{
				allthingsprice.SetActive(false);
			}
		}
		else if (rearsuspension.activeSelf) // panels coming on opening tunning panels
		{
			rearsuspension.SetActive(false);
			Tunningpanel.SetActive(true);

		}
		else if (frontsuspension.activeSelf)  // panels coming on opening tunning panels
		{
			frontsuspension.SetActive(false);
			Tunningpanel.SetActive(true);

		}
		else if (tyresoffset.activeSelf)  // panels coming on opening tunning panels
		{
			tyresoffset.SetActive(false);
			Tunningpanel.SetActive(true);

		}
		else if (tyresradius.activeSelf) // panels coming on opening tunning panels
		{
			tyresradius.SetActive(false);
			Tunningpanel.SetActive(true);

		}
		else if (upgradationopener.activeSelf) // panels coming on opening upgradation panels
		{
			upgradationopener.SetActive(false);
			upgradationpanel.SetActive(true);

		}
		checkcustomizationdefault();
	}
	public void Changeallthings()
	{
		// The pressed button's name decides the direction: "up" steps forward to at most 13, and
		// any other name steps back to at least 0.
		string name = EventSystem.current.currentSelectedGameObject.name;
		if (name == "up" && changeallthingsslider.value < 13)
		{
			changeallthingsslider.value = changeallthingsslider.value + 1;
		}
		else if (name != "up" && changeallthingsslider.value > 0)
		{
			changeallthingsslider.value = changeallthingsslider.value - 1;
		}
		sliderval = changeallthingsslider.value;
		// Previews the picked item on the car whether or not it is owned. checkunlock then shows
		// the buy and price widgets if it is locked. For example, picker value 3 shows texture
		// index 2 and records 2 as the current index.
		switch (nameofbutton)
		{
			case "skins":
				{
					carcolor[Constants.currentcar].mainTexture = carsskins[Mathf.FloorToInt(sliderval) - 1];
					currentcarskin = Mathf.FloorToInt(sliderval) - 1;
					checkunlock();
				}
				break;
			case "Flags":
				{
					// Once any flag has been bought, previewing flags turns the flag default on so
					// Applyflag restores it later.
					if (PlayerPrefs.GetInt("flag") == 1)
					{
						PlayerPrefs.SetInt("carflagdefault", 1);
					}

					GameObject Jumpflag = GameObject.FindGameObjectWithTag("flagtop").transform.GetChild(0).gameObject;
					if (!Jumpflag.activeSelf)
					{
						Jumpflag.SetActive(true);
					}
					Jumpflag.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = flagtexture[Mathf.FloorToInt(sliderval) - 1];
					currentflag = Mathf.FloorToInt(sliderval) - 1;
					checkunlock();
				}

				break;
			case "rims":
				{
					// Once any rim has been bought, previewing rims turns the rim default on so
					// applyrims restores it later.
					if (PlayerPrefs.GetInt("rim") == 1)
					{
						PlayerPrefs.SetInt("carrimdefault", 1);
					}
					GameObject[] rims = GameObject.FindGameObjectsWithTag("wheeltop");
					foreach (GameObject r in rims)
					{
						if (!r.transform.GetChild(0).gameObject.activeSelf)
						{
							r.transform.GetChild(0).gameObject.SetActive(true);
						}
						r.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = rimstexture[Mathf.FloorToInt(sliderval) - 1];
					}
					currentrim = Mathf.FloorToInt(sliderval) - 1;
					checkunlock();
				}
				break;
		}
	}
	/// <summary>
	/// Buys the item the picker shows, by category. Skins, flags and rims cost
	/// priceforcustomization[picker - 1] unless their inapp flag is 1, in which case they unlock
	/// free. Tires, LED, tint and text cost a flat 1000. Every paid branch needs a balance strictly
	/// above the price, and a balance equal to the price does nothing.
	/// </summary>
	public void Unlockcustomization()
	{
		Debug.Log("unlock");
		{
			switch (nameofbutton)
			{
				case "skins":
					if (PlayerPrefs.GetInt("skininapp") != 1)
					{
						if (PlayerPrefs.GetInt("score") > priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							Debug.LogError("carskins" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]);
							PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - priceforcustomization[Mathf.FloorToInt(sliderval - 1)]);
							score.text = PlayerPrefs.GetInt("score").ToString();
							// The unlock key is built from the texture at the picker value itself,
							// the same expression checkunlock and applycustomization use, so the
							// three must stay in step. The value stored is the zero-based index,
							// picker minus one.
							PlayerPrefs.SetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
							// Remembers the zero-based index of the last skin unlocked. Applyskin
							// and applycustomization read it to restore the texture.
							PlayerPrefs.SetInt("lastskinunlocked", PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]));
							allthingsbuy.SetActive(false);
							allthingsprice.SetActive(false);
							applycustomization();
						}
						else if (PlayerPrefs.GetInt("score") < priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							notenoughcash.SetActive(true);
						}
					}
					else
					{
						PlayerPrefs.SetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
						PlayerPrefs.SetInt("lastskinunlocked", PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]));
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
					}
					break;
				case "Flags":
					if (PlayerPrefs.GetInt("flaginapp") != 1)
					{
						if (PlayerPrefs.GetInt("score") > priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							PlayerPrefs.SetInt("carflagdefault", 1);
							PlayerPrefs.SetInt("flag", 1);
							PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - priceforcustomization[Mathf.FloorToInt(sliderval - 1)]);
							score.text = PlayerPrefs.GetInt("score").ToString();
							PlayerPrefs.SetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
							PlayerPrefs.SetInt("lastflagunlocked", PlayerPrefs.GetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)]));
							allthingsbuy.SetActive(false);
							allthingsprice.SetActive(false);
							applycustomization();
						}
						else if (PlayerPrefs.GetInt("score") < priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							notenoughcash.SetActive(true);
						}
					}
					else
					{
						PlayerPrefs.SetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
						PlayerPrefs.SetInt("lastflagunlocked", PlayerPrefs.GetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)]));
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
					}
					break;
				case "rims":
					if (PlayerPrefs.GetInt("rimsinapp") != 1)
					{
						if (PlayerPrefs.GetInt("score") > priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							PlayerPrefs.SetInt("carrimdefault", 1);
							PlayerPrefs.SetInt("rim", 1);
							PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - priceforcustomization[Mathf.FloorToInt(sliderval - 1)]);
							score.text = PlayerPrefs.GetInt("score").ToString();
							PlayerPrefs.SetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
							PlayerPrefs.SetInt("lastrimunlocked", PlayerPrefs.GetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)]));
							allthingsbuy.SetActive(false);
							allthingsprice.SetActive(false);
							applycustomization();

						}
						else if (PlayerPrefs.GetInt("score") < priceforcustomization[Mathf.FloorToInt(sliderval - 1)])
						{
							notenoughcash.SetActive(true);
						}
					}
					else
					{
						PlayerPrefs.SetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)], Mathf.FloorToInt(sliderval) - 1);
						PlayerPrefs.SetInt("lastrimunlocked", PlayerPrefs.GetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)]));
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
					}
					break;
				case "tires":
					{
						if (PlayerPrefs.GetInt("score") > 1000)
						{
							// The default flag is per car, but the "tirespaint" purchase flag is
							// shared by every car.
							PlayerPrefs.SetInt("cartiresdefault" + Constants.currentcar, 1);
							PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 1000);
							score.text = PlayerPrefs.GetInt("score").ToString();
							PlayerPrefs.SetInt("tirespaint", 1);
							allthingsbuy.SetActive(false);
							allthingsprice.SetActive(false);
							applycustomization();
						}
						else if (PlayerPrefs.GetInt("score") < 1000)
						{
							notenoughcash.SetActive(true);
						}
					}
					break;
				case "led":
					if (PlayerPrefs.GetInt("score") > 1000)
					{
						PlayerPrefs.SetInt("carleddefault", 1);
						if (!GameObject.FindGameObjectWithTag("led").transform.GetChild(0).gameObject.activeSelf)
						{
							GameObject.FindGameObjectWithTag("led").transform.GetChild(0).gameObject.SetActive(true);
						}
						PlayerPrefs.SetInt("led", 1);
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 1000);
						score.text = PlayerPrefs.GetInt("score").ToString();
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
						applycustomization();
					}
					else if (PlayerPrefs.GetInt("score") < 1000)
					{
						notenoughcash.SetActive(true);
					}
					break;
				case "tint":
					if (PlayerPrefs.GetInt("score") > 1000)
					{
						PlayerPrefs.SetInt("cartintdefault" + Constants.currentcar, 1);
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 1000);
						score.text = PlayerPrefs.GetInt("score").ToString();
						// Buying tint also switches on the glow particle object found in Start.
						if (!led.gameObject.activeSelf)
						{
							led.gameObject.SetActive(true);
						}
						PlayerPrefs.SetInt("tint", 1);
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
						applycustomization();
					}
					else if (PlayerPrefs.GetInt("score") < 1000)
					{
						notenoughcash.SetActive(true);
					}
					break;
				case "text":
					if (PlayerPrefs.GetInt("score") > 1000)
					{
						PlayerPrefs.SetInt("cartextdefault", 1);
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 1000);
						score.text = PlayerPrefs.GetInt("score").ToString();
						PlayerPrefs.SetInt("text", 1);
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
						applycustomization();
					}
					else if (PlayerPrefs.GetInt("score") < 1000)
					{
						notenoughcash.SetActive(true);
					}
					break;

			}
		}
	}
	/// <summary>
	/// Runs when a picker closes. If the saved unlock value for the shown item differs from the
	/// current index, the preview is replaced with the last unlocked texture or sprite. Tires, tint
	/// and text reset their look when not bought. The LED recolours to red at alpha 0.2 only when
	/// it is not bought but its default flag is on.
	/// </summary>
	private void applycustomization()
	{
		switch (nameofbutton)
		{
			case "skins":
				{
					if (PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]) != currentcarskin)
					{
						carcolor[Constants.currentcar].mainTexture = carsskins[PlayerPrefs.GetInt("lastskinunlocked")];
					}
					currentcarskin = PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(sliderval)]);
					PlayerPrefs.SetInt("carskindefault", 1);
				}
				break;

			case "Flags":
				{
					if (PlayerPrefs.GetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)]) != currentflag)
					{
						flag.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = flagtexture[PlayerPrefs.GetInt("lastflagunlocked")];
					}
					currentflag = PlayerPrefs.GetInt("flagunlock" + flagtexture[Mathf.FloorToInt(sliderval)]);
				}

				break;
			case "rims":
				{
					Debug.Log("rim0");
					if (PlayerPrefs.GetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)]) != currentrim)
					{
						Debug.Log("rim0");
						foreach (GameObject r in rim)
						{
							r.GetComponent<SpriteRenderer>().sprite = rimstexture[PlayerPrefs.GetInt("lastrimunlocked")];
						}
					}
					currentrim = PlayerPrefs.GetInt("rimunlock" + rimstexture[Mathf.FloorToInt(sliderval)]);
				}
				break;
			case "tires":
				{
					if (PlayerPrefs.GetInt("tirespaint") != 1)
					{
						tyre.color = Color.white;
					}
				}
				break;
			case "led":
				{
					if (PlayerPrefs.GetInt("led") != 1)
					{
						if (PlayerPrefs.GetInt("carleddefault") == 1)
						{
							led = GameObject.FindGameObjectWithTag("carglow").GetComponent<ParticleSystem>();
							led.startColor = Color.red;
							Color color = led.startColor;
							color.a = 0.2f;
							led.startColor = color;
						}

					}
				}
				break;
			case "tint":
				{
					if (PlayerPrefs.GetInt("tint") != 1)
					{
						glass.color = Color.black;
						mycol = glass.color;
						// An unbought tint falls back to black glass at alpha 0.1.
						mycol.a = 0.1f;
						glass.color = mycol;
					}
				}
				break;
			case "text":
				{
					GameObject Textmesh = GameObject.FindGameObjectWithTag("text").transform.GetChild(0).gameObject;
					if (PlayerPrefs.GetInt("text") != 1)
					{
						Textmesh.GetComponent<TextMesh>().text = string.Empty;
						Textmesh.GetComponent<MeshRenderer>().materials[0].color = Color.white;
					}
					else
					{
						// A bought plate text is restored from this car's saved string, with input
						// capped at 6 characters.
						cartext.characterLimit = 6;
						Textmesh.GetComponent<TextMesh>().text = PlayerPrefs.GetString("textcar" + Constants.currentcar);

					}
				}
				break;
		}
	}
	/// <summary>
	/// Shows the buy and price widgets when the shown item is locked. A skin, flag or rim counts as
	/// unlocked when its saved value equals picker minus one. A missing key reads 0, so the item at
	/// picker 1 reads as owned by default: 0 equals 1 - 1.
	/// </summary>
	void checkunlock()
	{
		switch (nameofbutton)
		{

			case "skins":
				{
					Debug.Log(PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]));
					if (PlayerPrefs.GetInt("skinunlock" + carsskins[Mathf.FloorToInt(changeallthingsslider.value)]) == Mathf.FloorToInt(changeallthingsslider.value - 1))
					{
						allthingsbuy.SetActive(false);
						allthingsprice.SetActive(false);
					}
					else
					{
						allthingsbuy.SetActive(true);
						allthingsprice.SetActive(true);
					}
				}
				break;
			case "Flags":
				if (PlayerPrefs.GetInt("flagunlock" + flagtexture[Mathf.FloorToInt(changeallthingsslider.value)]) == Mathf.FloorToInt(changeallthingsslider.value - 1))
				{
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
				}
				break;
			case "rims":
				if (PlayerPrefs.GetInt("rimunlock" + rimstexture[Mathf.FloorToInt(changeallthingsslider.value)]) == Mathf.FloorToInt(changeallthingsslider.value - 1))
				{
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
				}
				break;
			case "tires":
				if (PlayerPrefs.GetInt("tirespaint") == 1)
				{
					Debug.Log("tires1");
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = 1000.ToString();
					Debug.Log("tires0");
				}
				break;
			case "led":
				if (PlayerPrefs.GetInt("led") == 1)
				{
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = 1000.ToString();
				}
				break;
			case "tint":
				if (PlayerPrefs.GetInt("tint") == 1)
				{
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = 1000.ToString();
				}
				break;
			case "text":
				if (PlayerPrefs.GetInt("text") == 1)
				{
					allthingsbuy.SetActive(false);
					allthingsprice.SetActive(false);
				}
				else
				{
					allthingsbuy.SetActive(true);
					allthingsprice.SetActive(true);
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = 1000.ToString();
				}
				break;
		}
		if (allthingsprice.activeSelf)
		{
			// Skin, flag and rim prices come from priceforcustomization. They read "Free" as soon
			// as any one of the three inapp flags is set.
			if (nameofbutton == "skins" || nameofbutton == "Flags" || nameofbutton == "rims")
			{
				if (PlayerPrefs.GetInt("rimsinapp") != 1 && PlayerPrefs.GetInt("skininapp") != 1 && PlayerPrefs.GetInt("flaginapp") != 1)
				{
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = priceforcustomization[Mathf.FloorToInt(sliderval - 1)].ToString();
				}
				else
				{
					allthingsprice.transform.GetChild(0).GetComponent<Text>().text = "Free";
				}
			}
		}
	}
	public void changecolors()
	{
		// The colour comes from the Image of the swatch button just clicked.
		GameObject ob = EventSystem.current.currentSelectedGameObject;
		switch (nameofbutton)
		{
			case "skins":
				carcolor[Constants.currentcar].color = ob.GetComponent<Image>().color;
				// Skins save the swatch's object name, not its colour. Applyskin only recognises
				// red, white, black, yellow, green and blue.
				PlayerPrefs.SetString("carscolor" + Constants.currentcar, ob.name);
				break;
			case "rims":
				foreach (GameObject r in rim)
				{
					r.GetComponent<SpriteRenderer>().color = ob.GetComponent<Image>().color;
					// Saved as hex RGB without "#". applyrims adds "#" before parsing. Alpha is
					// not stored.
					PlayerPrefs.SetString("rimcolor", ColorUtility.ToHtmlStringRGB(ob.GetComponent<Image>().color));
				}
				break;
			case "tires":
				// The tyre and tint colours are applied to their shared materials but not saved
				// here.
				tyre.color = ob.GetComponent<Image>().color;
				break;
			case "tint":
				glass.color = ob.GetComponent<Image>().color;
				mycol = glass.color;
				mycol.a = tintslider.value;
				glass.color = mycol;
				break;
			case "led":
				// LED colour only applies once the LED has been bought. Alpha is forced to 0.2,
				// and the hex is saved for Applyled.
				if (PlayerPrefs.GetInt("led") == 1)
				{
					GameObject ledprefab = GameObject.FindGameObjectWithTag("led").transform.GetChild(0).gameObject;

					if (!ledprefab.activeSelf)
					{
						ledprefab.SetActive(true);
					}
					ledprefab.GetComponent<ParticleSystem>().startColor = ob.GetComponent<Image>().color;
					Color color = ledprefab.GetComponent<ParticleSystem>().startColor;
					color.a = 0.2f;
					ledprefab.GetComponent<ParticleSystem>().startColor = color;
					PlayerPrefs.SetString("ledcolor", ColorUtility.ToHtmlStringRGB(color));

				}
				break;
			case "text":
				GameObject Textmesh = GameObject.FindGameObjectWithTag("text").transform.GetChild(0).gameObject;
				if (!Textmesh.activeSelf)
				{
					Textmesh.SetActive(true);
				}
				Textmesh.GetComponent<MeshRenderer>().materials[0].color = ob.GetComponent<Image>().color;
				PlayerPrefs.SetString("textcolor", ColorUtility.ToHtmlStringRGB(ob.GetComponent<Image>().color));
				break;
		}
	}
	/// <summary>
	/// Copies the input field onto the plate's 3D text at once. It is saved per car only after the
	/// text item has been bought, so an unbought preview is lost on a car switch or when
	/// applycustomization clears it.
	/// </summary>
	public void writecartext()
	{
		GameObject textcar = GameObject.FindGameObjectWithTag("text");
		if (!textcar.transform.GetChild(0).gameObject.activeSelf)
		{
			textcar.transform.GetChild(0).gameObject.SetActive(true);
		}
		cartext.characterLimit = 6;
		textcar.transform.GetChild(0).GetComponent<TextMesh>().text = cartext.text;
		if (PlayerPrefs.GetInt("text") == 1)
		{
			PlayerPrefs.SetString("textcar" + Constants.currentcar, textcar.transform.GetChild(0).GetComponent<TextMesh>().text);
		}
	}
	/// <summary>
	/// Restores this car's plate text and colour only when the text is both bought and defaulted
	/// on. A colour string that fails to parse leaves the material colour unchanged.
	/// </summary>
	void ApplyText()
	{
		if (PlayerPrefs.GetInt("text") == 1)
		{
			if (PlayerPrefs.GetInt("cartextdefault") == 1)
			{
				if (GameObject.FindGameObjectWithTag("3dtext"))
				{
					GameObject textcar = GameObject.FindGameObjectWithTag("3dtext");
					textcar.GetComponent<TextMesh>().text = PlayerPrefs.GetString("textcar" + Constants.currentcar);
					// The colour is stored without "#", as for the rims and LED.
					Color textcolor;
					if (ColorUtility.TryParseHtmlString("#" + PlayerPrefs.GetString("textcolor"), out textcolor))
					{
						textcar.GetComponent<MeshRenderer>().materials[0].color = textcolor;
					}
				}
			}
		}
	}
	/// <summary>
	/// Restores the last unlocked flag texture when the flag default is on and a "flagtop" object
	/// is active.
	/// </summary>
	void Applyflag()
	{
		if (PlayerPrefs.GetInt("carflagdefault") == 1)
		{
			if (GameObject.FindGameObjectWithTag("flagtop"))
			{
				GameObject Jumpflag = GameObject.FindGameObjectWithTag("flagtop").transform.GetChild(0).gameObject;
				Jumpflag.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = flagtexture[PlayerPrefs.GetInt("lastflagunlocked")];
			}
		}
	}
	/// <summary>
	/// Restores the saved LED colour at alpha 0.2 when the LED is bought and defaulted on. A failed
	/// parse leaves the glow as it is.
	/// </summary>
	void Applyled()
	{
		if (PlayerPrefs.GetInt("led") == 1)
		{
			if (PlayerPrefs.GetInt("carleddefault") == 1)
			{
				ParticleSystem led = GameObject.FindGameObjectWithTag("carglow").GetComponent<ParticleSystem>();
				Color LED;
				if (ColorUtility.TryParseHtmlString("#" + PlayerPrefs.GetString("ledcolor"), out LED))
				{
					LED.a = 0.2f;
					led.startColor = LED;
				}
			}
		}
	}
	/// <summary>
	/// Restores the last unlocked rim sprite on every active "wheeltop" child. The saved colour is
	/// applied only if it parses.
	/// </summary>
	void applyrims()
	{
		if (PlayerPrefs.GetInt("carrimdefault") == 1)
		{
			GameObject[] rims = GameObject.FindGameObjectsWithTag("wheeltop");
			foreach (GameObject r in rims)
			{
				Debug.Log("rimunlock" + PlayerPrefs.GetInt("lastrimunlocked"));
				r.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = rimstexture[PlayerPrefs.GetInt("lastrimunlocked")];
				Color Rims;
				if (ColorUtility.TryParseHtmlString("#" + PlayerPrefs.GetString("rimcolor"), out Rims))
				{
					r.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Rims;
				}
			}
		}
	}
	/// <summary>
	/// Restores the last unlocked skin texture, then sets the body colour from the saved swatch
	/// name. Names outside the six cases leave the colour unchanged.
	/// </summary>
	void Applyskin()
	{
		if (PlayerPrefs.GetInt("carskindefault") == 1)
		{
			carcolor[Constants.currentcar].mainTexture = carsskins[PlayerPrefs.GetInt("lastskinunlocked")];
			Debug.LogError("color" + PlayerPrefs.GetString("carscolor" + Constants.currentcar));
			switch (PlayerPrefs.GetString("carscolor" + Constants.currentcar))
			{
				case "red":
					carcolor[Constants.currentcar].color = Color.red;
					break;
				case "white":
					carcolor[Constants.currentcar].color = Color.white;
					break;
				case "black":
					carcolor[Constants.currentcar].color = Color.black;
					break;
				case "yellow":
					carcolor[Constants.currentcar].color = Color.yellow;
					break;
				case "green":
					carcolor[Constants.currentcar].color = Color.green;
					break;
				case "blue":
					carcolor[Constants.currentcar].color = Color.blue;
					break;
			}
		}
	}
	/// <summary>
	/// Switches the chosen category back off and clears its default flag. Purchase flags such as
	/// "led", "tint" and "text" are left alone, so the item stays bought and can be turned on
	/// again.
	/// </summary>
	public void Reset()
	{
		switch (nameofbutton)
		{
			case "skins":
				carcolor[Constants.currentcar].mainTexture = null;
				PlayerPrefs.SetInt("carskindefault", 0);
				break;
			case "rims":
				GameObject[] rims = GameObject.FindGameObjectsWithTag("wheeltop");
				foreach (GameObject r in rims)
				{
					r.transform.GetChild(0).gameObject.SetActive(false);
				}
				PlayerPrefs.SetInt("carrimdefault", 0);
				break;
			case "Flags":
				if (flag.activeSelf)
				{
					flag.SetActive(false);
				}
				PlayerPrefs.SetInt("carflagdefault", 0);
				break;
			case "led":
				GameObject ledprefab = GameObject.FindGameObjectWithTag("carglow");
				ledprefab.SetActive(false);
				PlayerPrefs.SetInt("carleddefault", 0);
				break;
			case "tires":
				tyre.color = Color.white;
				PlayerPrefs.SetInt("cartiresdefault" + Constants.currentcar, 0);
				break;
			case "tint":
				mycol = glass.color;
				mycol.a = 0;
				glass.color = mycol;
				tintslider.value = 0;
				PlayerPrefs.SetInt("cartintdefault" + Constants.currentcar, 0);
				break;
			case "text":
				textmesh.SetActive(false);
				PlayerPrefs.SetInt("cartextdefault", 0);
				break;
		}
	}
	/// <summary>
	/// Hides each customisation whose default flag is 0. Car 0 is skipped, so it keeps whatever
	/// parts its model has switched on. The default flags other than tires and tint are single
	/// keys, not per car, so they apply to every car.
	/// </summary>
	public void checkcustomizationdefault()
	{
		if (Constants.currentcar != 0)
		{
			leds = GameObject.FindGameObjectWithTag("carglow");
			if (PlayerPrefs.GetInt("carskindefault") == 0)
			{
				carcolor[Constants.currentcar].mainTexture = null;
			}
			if (PlayerPrefs.GetInt("carrimdefault") == 0)
			{
				GameObject[] rims = GameObject.FindGameObjectsWithTag("wheeltop");
				foreach (GameObject r in rims)
				{
					if (r.transform.GetChild(0).gameObject.activeSelf)
					{
						r.transform.GetChild(0).gameObject.SetActive(false);
					}
				}
			}
			if (PlayerPrefs.GetInt("carflagdefault") == 0)
			{
				if (GameObject.FindGameObjectWithTag("flag"))
				{
					if (flag.activeSelf)
					{
						flag.SetActive(false);
					}
				}
			}
			if (PlayerPrefs.GetInt("carleddefault") == 0)
			{
				if (GameObject.FindGameObjectWithTag("carglow"))
				{
					leds.SetActive(false);
				}
			}
			if (PlayerPrefs.GetInt("cartextdefault") == 0)
			{
				if (GameObject.FindGameObjectWithTag("3dtext"))
				{
					if (textmesh.activeSelf)
					{
						textmesh.SetActive(false);
					}
				}
			}
		}
	}
	//upgradatio
	public void Openupgradation()
	{
		upgradationpanel.SetActive(true);
		mainmenupanel.SetActive(false);
	}
	/// <summary>
	/// Costs 300 per step and needs the shown car to be owned. Speed rises by 0.1 while below 0.5,
	/// so from the default 0.1 about four paid steps reach the cap.
	/// </summary>
	public void SpeedUpgradation()
	{
		if (PlayerPrefs.GetInt("score") >= 300 && PlayerPrefs.GetInt("unlockcar" + Constants.currentcar) == Constants.currentcar)
		{
			if (speedslider.value < 0.5f)
			{
				speedslider.value += 0.1f;
				PlayerPrefs.SetFloat("speedbike" + Constants.currentcar, speedslider.value);
				PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 300);
				score.text = PlayerPrefs.GetInt("score").ToString();
			}

		}
	}
	/// <summary>
	/// Lowers speed by 0.1 while above 0.2 without any refund, so it stops around 0.1.
	/// </summary>
	public void Speeddowngradation()
	{
		if (speedslider.value > 0.2f)
		{
			speedslider.value -= 0.1f;
			PlayerPrefs.SetFloat("speedbike" + Constants.currentcar, speedslider.value);
		}
	}
	/// <summary>
	/// Same price, ownership check and 0.1-step cap as SpeedUpgradation, for braking.
	/// </summary>
	public void BrakeUpgradation()
	{
		if (PlayerPrefs.GetInt("score") >= 300 && PlayerPrefs.GetInt("unlockcar" + Constants.currentcar) == Constants.currentcar)
		{
			if (brakeslider.value < 0.5)
			{
				brakeslider.value += 0.1f;
				PlayerPrefs.SetFloat("brakebike" + Constants.currentcar, brakeslider.value);
				PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 300);
				score.text = PlayerPrefs.GetInt("score").ToString();
			}
		}
	}
	/// <summary>
	/// Same free 0.1 step-down as Speeddowngradation, for braking.
	/// </summary>
	public void Brakeowngradation()
	{
		if (brakeslider.value > 0.2f)
		{
			brakeslider.value -= 0.1f;
			PlayerPrefs.SetFloat("brakebike" + Constants.currentcar, brakeslider.value);

		}
	}
	/// <summary>
	/// Unset speed and brake values default to 0.1, so a fresh car starts at the bottom of the
	/// sliders.
	/// </summary>
	public void checkupgradation()
	{
		if (PlayerPrefs.GetFloat("speedbike" + Constants.currentcar) == 0f)
		{
			PlayerPrefs.SetFloat("speedbike" + Constants.currentcar, 0.1f);
		}
		if (PlayerPrefs.GetFloat("brakebike" + Constants.currentcar) == 0f)
		{
			PlayerPrefs.SetFloat("brakebike" + Constants.currentcar, 0.1f);
		}
		speedslider.value = PlayerPrefs.GetFloat("speedbike" + Constants.currentcar);
		brakeslider.value = PlayerPrefs.GetFloat("brakebike" + Constants.currentcar);
	}
	public void Videoad(string name)
	{
		// Records which button asked for the ad in Constants.videoadname before requesting a
		// rewarded video from AdsCallerManager.
		Constants.videoadname = name;
		AdsCallerManager.Instance.ShowRewardBasedVideo();
	}
	/// <summary>
	/// Refreshes the score label from PlayerPrefs. It is public so other code can update the label
	/// after changing the balance.
	/// </summary>
	public void scoretext()
	{
		score.text = PlayerPrefs.GetInt("score").ToString();
	}
	/// <summary>
	/// Refreshes the gem label from PlayerPrefs in the same way.
	/// </summary>
	public void gems_text()
	{
		gemstext.text = PlayerPrefs.GetInt("gems").ToString();
	}
	public void bicyclegame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixmetec.junglebmxbicyclestunts");
	}
	public void skinInapp()
	{
		// Makes skins free to unlock, then refreshes the buy state so the price widget reads
		// "Free".
		PlayerPrefs.SetInt("skininapp", 1);
		checkunlock();
	}
}
