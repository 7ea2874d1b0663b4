/*
 * Sets a static instance on Awake; showInterstitial shows a Unity Ads advertisement.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {
	public static AdManager instance;
	void Awake()
	{
		instance = this;
	}
	public void showInterstitial()
	{
		Advertisement.Show ();
	}
}
