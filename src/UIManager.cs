using UnityEngine;

/// <summary>
/// Builds the game's screens from their prefabs and plays the button click on its own AudioSource.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;
	void Awake()
	{
		Instance = this;
	}
	public void btnsound()
	{
		GetComponent<AudioSource>().Play();
	}
	public static void InstantitatePrefab(string name)
	{
		Instantiate(Resources.Load(name));
	}
}
