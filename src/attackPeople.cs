using UnityEngine;

public class attackPeople : MonoBehaviour {
	public Rigidbody rb;
	public string coltag;
	public GameObject colobj;
	public float t;

	// Update is called once per frame
	void Update () {
		// Counts down the time PlayerAttack armed it with, then turns the hitbox off.
		t -= Time.deltaTime;
		if (t <= 0) {
			gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Only "rat" objects are hit; they need a canBeDestroy component. Any other tag marks the
	/// contact as "null".
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		Debug.Log(col+"ColAP");
		if (col.CompareTag ("rat")) {
			colobj = col.gameObject;
			coltag = col.gameObject.tag;
			col.GetComponent<canBeDestroy> ().Boom ();
		} else {
			coltag = "null";
		}
	}
	void OnTriggerExit (Collider col)
	{
		colobj = null;
		coltag = "null";
	}
}
