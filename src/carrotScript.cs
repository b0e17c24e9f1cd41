using UnityEngine;

/// <summary>
/// No logic of its own; attaching it changes nothing at runtime.
/// </summary>
public class carrotScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
