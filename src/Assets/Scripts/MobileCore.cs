/*
 * On start, shows the Android plugin's offerwall on about half of runs.
 */
using UnityEngine;
 
public class MobileCore : MonoBehaviour {

    private void Start() {
		// Integer Range excludes the maximum, so this yields 1 or 2.
		int todecide = UnityEngine.Random.Range(1,3);
		if (todecide ==1) {
			UnityAndroid.MobilecoreAndroid _plugin = new UnityAndroid.MobilecoreAndroid(gameObject);
	        if(_plugin == null) _plugin = new UnityAndroid.MobilecoreAndroid(gameObject);
			_plugin.ShowOfferwall();
		}
	}
	

	private void Update() {
	 
	}
 
}
