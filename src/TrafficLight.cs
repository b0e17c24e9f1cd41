/*
 * Toggles a Light between two colours on a countdown, first after seven seconds, then every ten.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {
	public float Timer;
	public float coolDown;
	public Color color0 = Color.red;
	public Color color1 = Color.green;
	public bool  redLight = true;
	
	void Awake (){
		GetComponent<Light>().color = color0;		
		Timer = 7;
	}

	// Update is called once per frame
	void Update () {
		if (Timer > 0){
			Timer -= Time.deltaTime;
		}
		// Clamping to zero lets the exact equality test below fire once the countdown overshoots.
		if (Timer < 0){
			Timer = 0;
		}

		if (Timer == 0){
			changeColour();
		}
		
	}
	
	
	public void changeColour(){
		if (redLight){

			GetComponent<Light>().color = color1;
			redLight = false;
		}
		else{
			GetComponent<Light>().color = color0;
			redLight = true;
			
		}
		
		Timer = 10;
	
	}
}
