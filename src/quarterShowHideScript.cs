using UnityEngine;
using System.Collections;

public class quarterShowHideScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(CubeDie());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only layer-8 objects carrying quarterObjects are marked to stay.
	/// </summary>
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.layer == 8 && coll.gameObject.GetComponent<quarterObjects>() != null){
			coll.gameObject.GetComponent<quarterObjects>().needShow = true;
		}
	}
	/// <summary>
	/// The probe lives 0.5 seconds. Objects decide at 0.1 seconds, so later overlaps have no effect
	/// on them.
	/// </summary>
	IEnumerator CubeDie(){
		yield return new WaitForSeconds(0.5f);
		Destroy (gameObject);
	}
}
