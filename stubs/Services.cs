// Stand-ins for the scene objects of the analytics service (LANRIDORFlurry) and the ad service
// (GBNHZshow): they print what the service would do. No network.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour {
	public void pEndTimedEvent (string eventName) {
		Debug.Log ("Analytics: timed event " + eventName + " ended");
	}
}

public class GBNHZshow : MonoBehaviour {
	public void ShowNow () {
		Debug.Log ("Ads: an ad would show now");
	}
}
