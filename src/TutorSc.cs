/*
 * Holds a tutorial element still for 6 seconds, slides it up, then removes it at 10 seconds.
 */
using UnityEngine;

public class TutorSc : MonoBehaviour {

	float t;
	void Update () 
	{
		t+=Time.deltaTime;
		if(t > 6)
		{
			// Rises 230 local units per second, about 920 units in the four seconds before
			// removal.
			transform.localPosition += new Vector3(0, 10 * 23*Time.deltaTime, 0);
		}
		
		
		if(t > 10)
		{
			Destroy(gameObject);
		}
	}
}
