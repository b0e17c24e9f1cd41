/*
 * Counts the Node-tagged and Player-tagged objects once on Awake, spawns a copy of the AI prefab
 * when Fire1 releases over a Ground-tagged object and adds one to the bot count, and draws a Next
 * Scene button plus, when stats is set, buttons that only show the two counts.
 */
using UnityEngine; 

public class CameraGUI: MonoBehaviour {

	public int x;
	public int y;

	public bool stats = false;

	public GameObject AI;
	public string nextScene = string.Empty;

    public void Awake() {
	
	GameObject[] nodes = GameObject.FindGameObjectsWithTag("Node") ;
		foreach(GameObject go in nodes){
			x = x+1;
		}

		GameObject[] players = GameObject.FindGameObjectsWithTag("Player") ;
		foreach(GameObject go in players){
			y = y+1;
		}
	}

	public void Update() {
		if (Input.GetButtonUp("Fire1")) {
			Ray ray = GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
			RaycastHit floorHit;
			if (Physics.Raycast (ray, out floorHit)) {
				if(floorHit.transform.tag == "Ground"){
				// The bot appears at the clicked object's own position and rotation, not at the
				// point the ray hit.
				Instantiate(AI, floorHit.transform.position, floorHit.transform.rotation);
				y = y+1;
				}
			}
		}
	
	}

			void OnGUI () {
		// Screen.width is halved seven times in integer steps, so 1920 gives 15.
		if (GUI.Button(new Rect( Screen.width/2/2/2/2/2/2/2, 5, 125, 20), "Next Scene")){
			Application.LoadLevel(nextScene);
		}
	    
		if(stats == true){

		if (GUI.Button (new Rect (Screen.width/2/2/2/2/2/2/2, 35, 200, 20), "# if nodes = " + x + " ")){
			
		}

		if (GUI.Button (new Rect (Screen.width/2/2/2/2/2/2/2, 65, 200, 20), "# if AI = " + y + " ")){
			
		}

		if (GUI.Button (new Rect (Screen.width/2/2/2/2/2/2/2, 95, 200, 20), "Left click to spawn more AI")){
			
		}
	}
	}
}
