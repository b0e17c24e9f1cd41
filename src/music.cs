/*
 * Slides musicbox 5 units per frame in the direction that MoveUp or Movedown chose last, stopping
 * past y 440 or 270. The bound is checked before each step, so the box can pass it by 5.
 */
using UnityEngine;

public class music : MonoBehaviour {
	public GameObject arrowD, arrowU;
	bool down,up;
	public RectTransform musicbox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(up == true) {
			if ( musicbox.localPosition.y <= 440) {
				musicbox.localPosition += Vector3.up * 5;

			}
		}
		if(down == true) {
			if (  musicbox.localPosition.y >= 270) {
				musicbox.localPosition += Vector3.down * 5;
			}
		}

	}

	public void Movedown () {
		down = true;
		up = false;

	}

	public void MoveUp () {
		down = false;
		up = true;
	}

}
