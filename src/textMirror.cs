using UnityEngine;
using UnityEngine.UI;
public class textMirror : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the parent's Text every frame, so both objects need a Text component.
		GetComponent<Text>().text = transform.parent.GetComponent<Text>().text;
	}
}
