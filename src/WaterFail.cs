using UnityEngine;

public class WaterFail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider tagged "playercat" entering this trigger ends the session as lost.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("playercat")) {
			GameObject.Find ("GameManager").GetComponent<GameManager> ().Lose ();
		}


	}
}
