using UnityEngine;

/// <summary>
/// Holds three prefab references set in the editor; it has no logic.
/// </summary>
public class prefabmaster : MonoBehaviour {
	public GameObject bloodman;
	public GameObject bloodwoman;
	public GameObject blood;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
