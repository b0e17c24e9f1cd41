/*
 * A waypoint that links to its possible next waypoints, drawn as green gizmo lines lifted 0.2
 * units. Each frame it hides its mesh when changecolor_ is set and counts timer down while create
 * is set, clearing create once timer reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;


public class WP : MonoBehaviour{
	public List<Transform> next_wps;
	public GameObject wpPrefab;

	public float timer;
	public bool create;
	public bool changecolor_;
	void changecolor()
	{

		if (changecolor_) {
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	void OnDrawGizmos()
	{
		foreach (Transform nwp in next_wps) 
		{
			if (nwp!=null) 
			{
				Gizmos.color = Color.green;
				Gizmos.DrawLine (new Vector3 (transform.position.x, transform.position.y + 0.2f,transform.position.z),
									new Vector3 (nwp.position.x,  nwp.position.y+0.2f , nwp.position.z ) );
			}
		}
	}

	void Update()
	{
		changecolor ();

		if (create) {
			if (timer > 0) {
				timer -= Time.deltaTime;
			} else {
				create = false;
			}

		}

	}


}
