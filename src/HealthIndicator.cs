/*
 * Shows a bot's health as a row of lit or dark segments and turns the bar to face the camera each
 * frame.
 */
using UnityEngine;

public class HealthIndicator : MonoBehaviour
{
	GameObject cam;
	public BotController botc;
	public GameObject[] ind;
	public GameObject[] indb;
	public float proc;
	void Awake()
	{
		// The camera is found once by its scene name, so an object named "Camera" must exist at
		// load.
		cam = GameObject.Find("Camera");
	}
	
	void Update () 
	{
		for(int i = 0; i < ind.Length; i++)
		{
			// Health becomes a 0 to 10 scale less 0.1, so full health (9.9) lights all ten
			// segments and zero health (-0.1) lights none; for example 55 of 100 gives 5.4,
			// lighting segments 0 through 5.
			proc = (float)botc.healthCurrent/botc.healthMax*10-0.1f;
			// indb is indexed in step with ind, so it needs at least as many entries.
			if(proc > i)
			{
				ind[i].SetActive(true);
				indb[i].SetActive(false);
			}
			else
			{
				ind[i].SetActive(false);
				indb[i].SetActive(true);
			}
		}
		transform.LookAt(cam.transform.position);
	}
}
