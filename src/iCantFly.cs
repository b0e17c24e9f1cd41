using UnityEngine;

public class iCantFly : MonoBehaviour {
	bool inAir;
	PlayerController pl;
	// Use this for initialization
	void Start () {
		pl = GameObject.Find ("GameManager").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Stay re-asserts grounded every physics step. An exit from one collider is undone while
	/// another non-layer-9 collider still overlaps.
	/// </summary>
	void OnTriggerStay(Collider col){
		if ( col.gameObject.layer != 9){
			pl.inAir = false;
		}
		
	}
	void OnTriggerExit(Collider col){
		if ( col.gameObject.layer != 9){ 
			pl.inAir = true;
		}
	}
}
