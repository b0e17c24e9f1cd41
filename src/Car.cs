using UnityEngine;

/// <summary>
/// A traffic car made by spawnbotonwp: drives its agent from waypoint to waypoint along next_wps.
/// </summary>
public class Car : MonoBehaviour {
	public Vector3 target;
	public Transform res_Car;
	public Transform current_wp;
	public NavMeshAgent agent;
	public spawnbotonwp spawnbot;

	void Update () {
		// On reaching target, the next waypoint standing there becomes current_wp and one of its
		// next_wps, picked at random, the new target; a waypoint with no next_wps stops the car.
		if (Vector3.Distance (transform.position, target) < 0.1f) {
			foreach (Transform wp in current_wp.GetComponent<WP> ().next_wps) {
				if (wp.position == target) {
					current_wp = wp;
					break;
				}
			}
			WP point = current_wp.GetComponent<WP> ();
			if (point.next_wps.Count == 0) {
				enabled = false;
				return;
			}
			target = point.next_wps [Random.Range (0, point.next_wps.Count)].position;
			transform.LookAt (target);
		}
		agent.SetDestination (target);
	}

	// A culled or broken car frees its place, so the spawner fills up again.
	void OnDestroy () {
		if (spawnbot != null) {
			spawnbot.countbot--;
		}
	}
}
