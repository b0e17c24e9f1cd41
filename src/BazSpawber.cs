/*
 * Respawns a pickup as a child after it is taken: setting needCheck starts a countdown on
 * spawnTimer, then a new copy appears at the cached start pose.
 */
using UnityEngine;
using System.Collections;

public class BazSpawber : MonoBehaviour {
	public GameObject baz;
	public float spawnTimer;

	public Transform StartTransform;
	public Vector3 startPos;
	public Quaternion startRot;

	public bool itNeed;
	public bool needCheck;

	// Use this for initialization
	void Start () {
		startPos = StartTransform.position;
		startRot = StartTransform.rotation;

		StartCoroutine (wait ());
	}
	
	// Update is called once per frame
	void Update () {
		if (needCheck) {
			if (!GetComponentInChildren<BazTakeScript> () && itNeed) {
				if (spawnTimer > 0) {
					spawnTimer -= Time.deltaTime;
				} else {
					baz.GetComponent<quarterObjects> ().needShow = true;
					GameObject pickup = Instantiate (baz, startPos, startRot) as GameObject;
					pickup.transform.parent = this.transform;
				}
			} else {
				// Reached once a child pickup exists again, or if itNeed is false: the timer
				// resets to 10 seconds and checking stops.
				spawnTimer = 10;
				needCheck = false;
			}
		}
	}

	IEnumerator wait() {
		yield return new WaitForSeconds (0.1f);
	}
}
