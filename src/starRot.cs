using UnityEngine;

/// <summary>
/// Empty component; it has no runtime behaviour.
/// </summary>
public class starRot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
