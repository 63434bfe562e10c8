// Stand-in for the MoPub ad manager (an ad service, not rebuilt): no network; it only logs the
// interstitials it would load and show.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubManager
{
	public static string interstitial_GO = "interstitial_GO";
	public static string interstitial_MM = "interstitial_MM";
	public static readonly HashSet<string> loaded = new HashSet<string>();

	public static void Load_Interstitial(string adUnitId)
	{
		loaded.Add(adUnitId);
		Debug.Log("Ad: interstitial " + adUnitId + " loaded");
	}

	// An interstitial shows only once loaded, and has to be loaded again after it shows.
	public static void Show_Interstitial(string adUnitId)
	{
		Debug.Log(loaded.Remove(adUnitId) ? "Ad: interstitial " + adUnitId + " shown" : "Ad: no interstitial " + adUnitId + " loaded");
	}
}
