/*
 * Populates the scene with AI cars at the child waypoints. Start sweeps them until maxbot cars
 * exist. Each Update 100 frames apart, it removes cars beyond HightDist from res_car and refills
 * at waypoints between lowDist and HightDist. Each new car gets a random prefab from
 * Resources/Car, a spot within 0.5 units of its waypoint and a random next waypoint as its target.
 */
using UnityEngine;
using System.Collections.Generic;

public class spawnbotonwp : MonoBehaviour {

	public static Object[] _carAIs;

	public int maxbot;
	public int countbot;
	public WP[] WP;
	public Transform CurrWp;
	public int RandomCount;

	public Transform res_car;
	public float lowDist;
	public float HightDist;


	public List < Car> carmass;
	/// <summary>
	/// The list is loaded on first access and cached in a static field, so every spawner shares one
	/// list.
	/// </summary>
	public static Object[] carAIs{
		get{
			if (_carAIs == null) {
				_carAIs = Resources.LoadAll("Car/");
			}
			return _carAIs;
		}
	}

	void Start () {
		WP = gameObject.GetComponentsInChildren<WP> ();
		while (countbot < maxbot) {
			// The loop skips index 0 only when it is this object's own WP.
			for (int i = GetComponent<WP> () != null ? 1 : 0; i < WP.Length; i++) {
				// Integer Random.Range excludes its upper bound, so this roll passes one time in
				// RandomCount, and never when RandomCount is 1 or less.
				if (maxbot > countbot && Random.Range (0, RandomCount) == 1) {
					Vector3 pos1 = WP[i].transform.position - res_car.transform.position;
					float dist1 = pos1.magnitude;
					if (lowDist < dist1)
					{
						
					int index = Random.Range (0, carAIs.Length);
					if (index > carAIs.Length) {
						index = carAIs.Length - 1;
					}
					GameObject tempCar = Instantiate (carAIs [index]) as GameObject;
					tempCar.name = "Car_player1";

					tempCar.transform.position = new Vector3 (Random.Range (WP [i].transform.position.x - 0.5f, WP [i].transform.position.x + 0.5f), WP [i].transform.position.y,
						Random.Range (WP [i].transform.position.z - 0.5f, WP [i].transform.position.z + 0.5f));

					WP point = WP [i].GetComponent<WP> ();

					Car newCar = tempCar.GetComponent<Car> ();
					// The car faces a random linked waypoint and takes it as target, while its
					// NavMeshAgent is sent to the spawn waypoint itself.
					int wp_index = Random.Range (0, point.next_wps.Count);
					newCar.target = point.next_wps [wp_index].transform.position;
					newCar.res_Car = res_car;
					newCar.gameObject.transform.LookAt (point.next_wps [wp_index].transform);
					newCar.current_wp = point.transform;
					newCar.agent = newCar.GetComponent<UnityEngine.NavMeshAgent> ();
					newCar.agent.SetDestination (point.transform.position);
					newCar.spawnbot = this;
					countbot++;
				                    }

				}
			}
			// If countbot is still 0 after a sweep, Start returns instead of sweeping again.
			if (countbot == 0) {
				return;
			}
		}

	}
	void randomDestroy()
	{
		Car[] currCar = (Car[])FindObjectsOfType(typeof(Car));
		for(int i=0;i<currCar.Length;i++)
		{
			Vector3 pos1 = currCar [i].transform.position - res_car.transform.position;
			float dist1 = pos1.magnitude;
			if(dist1>HightDist)
			{
				Destroy(currCar[i].gameObject);
			}

		}
	}

	void Update()
	{
		// This branch runs only on frames where frameCount % 100 is 1, such as frames 1, 101 and
		// 201.
		if (Time.frameCount % 100 == 1) {
			randomDestroy ();

		
		for (int i = GetComponent<WP> () != null ? 1 : 0; i < WP.Length; i++) {

				if (maxbot > countbot) {
					Vector3 pos1 = WP[i].transform.position - res_car.transform.position;
					float dist1 = pos1.magnitude;
					if (lowDist < dist1&&dist1<HightDist)
					{

						int index = Random.Range (0, carAIs.Length);
						if (index > carAIs.Length) {
							index = carAIs.Length - 1;
						}
						GameObject tempCar = Instantiate (carAIs [index]) as GameObject;
						tempCar.name = "Car_player1";
						tempCar.transform.position = new Vector3 (Random.Range (WP [i].transform.position.x - 0.5f, WP [i].transform.position.x + 0.5f), WP [i].transform.position.y,
							Random.Range (WP [i].transform.position.z - 0.5f, WP [i].transform.position.z + 0.5f));

						WP point = WP [i].GetComponent<WP> ();

						Car newCar = tempCar.GetComponent<Car> ();
						int wp_index = Random.Range (0, point.next_wps.Count);
						newCar.target = point.next_wps [wp_index].transform.position;
						newCar.res_Car = res_car;
						newCar.gameObject.transform.LookAt (point.next_wps [wp_index].transform);
						newCar.current_wp = point.transform;
						newCar.agent = newCar.GetComponent<UnityEngine.NavMeshAgent> ();
						newCar.agent.SetDestination (point.transform.position);
						newCar.spawnbot = this;
						countbot++;
				}

				} else {
					break;
				}
			}

		}


	}
}
