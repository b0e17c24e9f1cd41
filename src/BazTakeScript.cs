/*
 * When the player touches this pickup, it adds 10 bullets, plays a sound, sets needCheck on the
 * parent spawner so it starts its respawn countdown, and destroys itself.
 */
using UnityEngine;

public class BazTakeScript : MonoBehaviour {
	public GameObject gm;
	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider coll){
		if (coll.CompareTag ("Player")) {
			gm.GetComponent<shootControl> ().bulletAmount = gm.GetComponent<shootControl> ().bulletAmount + 10;
			gm.GetComponent<PlayerController> ().SoundPlay ("soundBaz");
			transform.parent.GetComponent<BazSpawber> ().needCheck = true;
			Destroy (this.gameObject);
		}
	}
}
