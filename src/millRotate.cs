using UnityEngine;

public class millRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 40 degrees per second around local Z, independent of frame rate.
		transform.Rotate(Vector3.forward * Time.deltaTime * 40);
	}
}
