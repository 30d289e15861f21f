// A plain stand-in for the game's wrapper of an ad service: it has no video to show, so it says so
// and grants nothing.
using UnityEngine;

public class AdsCallerManager
{
	public static readonly AdsCallerManager Instance = new AdsCallerManager();

	public void ShowRewardBasedVideo()
	{
		Debug.Log("No rewarded video is available.");
	}
}
