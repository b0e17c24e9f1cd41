/*
 * Trampoline: when the player-tagged body lands from above it is pushed up, the platform and
 * spring pop up briefly, and jump counters are incremented.
 */
using UnityEngine;
using System.Collections;

public class springScript : MonoBehaviour {
	public GameObject spring;
	public GameObject platform;
	GameManager gm;
	bool dif;
	public int jumpForce;
	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Raises the platform and stretches the spring after a short delay, then starts unPlop to
	/// restore them 0.2 s later.
	/// </summary>
	IEnumerator Plop (){
		yield return new WaitForSeconds(0.05f);
		Vector3 plPos = platform.transform.localPosition;
		plPos.y = 1.5f;
		platform.transform.localPosition = plPos;
		
		Vector3 spScale = spring.transform.localScale;
		spScale.z = 3;
		spring.transform.localScale = spScale;
		StartCoroutine(unPlop());
	}
	IEnumerator unPlop (){
		yield return new WaitForSeconds(0.2f);
		Vector3 plPos = platform.transform.localPosition;
		plPos.y = 0.6f;
		platform.transform.localPosition = plPos;
		
		Vector3 spScale = spring.transform.localScale;
		spScale.z = 1;
		spring.transform.localScale = spScale;
	}
	void OnCollisionEnter (Collision coll){
		if (coll.gameObject.CompareTag("playercat")){
			// Only hits from more than 0.2 units above this object's origin count as landings.
			if (coll.transform.position.y > gameObject.transform.position.y + 0.2f){
				StartCoroutine(Plop());
				coll.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, jumpForce, 0));
				gm.plc.counter_Tramp++;
				// dif makes the distinct-trampoline counter rise once per spring.
				if (!dif){
					gm.plc.counter_DifTramp++;
					dif = true;
				}
			}
		}
	}
}
