// Stand-in for the game's ad networks: logs the ad asked for, shows none and uses no network.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();

	public void ShowAppLovinStartapp () {
		Debug.Log ("Ad: AppLovin/StartApp");
	}

	public void Evnonix_Heyzapp () {
		Debug.Log ("Ad: Heyzap");
	}

	public void ShowUnityAdd () {
		Debug.Log ("Ad: Unity Ads");
	}
}
