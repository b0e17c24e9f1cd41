using UnityEngine;
using System.Collections;

public class quarterObjects : MonoBehaviour {
	public bool needShow;
	// Use this for initialization
	void Start () {
		StartCoroutine(Hide());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The object survives only if a probe sets needShow within 0.1 seconds of Start.
	/// </summary>
	IEnumerator Hide(){
		yield return new WaitForSeconds(0.1f);
		if (!needShow){
			Destroy(gameObject);
		}
	}
}
