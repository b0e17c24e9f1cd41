using UnityEngine;

public class CarTrigger : MonoBehaviour
{
	public GameObject car;
	public GameObject[] carm;
	
	
	bool act;

	void Awake () 
	{
		// Only the renderers are turned off, so each object in carm keeps its colliders and
		// scripts.
		for(int i = 0; i < carm.Length; i++)
		{
		carm[i].GetComponent<Renderer>().enabled = false;
		}
	}
	void OnTriggerEnter (Collider col) 
	{
		// The act flag latches: after one "playercat" entry, every later trigger entry by any
		// collider also moves the car.
		if(!act)
		{
			if(col.gameObject.tag == "playercat")
			{
			act = true;
			}
		}
		if(act)
		{
		// With no Space given, Translate moves one unit along the car's own forward axis per
		// entry.
		car.transform.Translate(Vector3.forward);
		}
	}
}
