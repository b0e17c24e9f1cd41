using UnityEngine;

/// <summary>
/// Waypoint graph node. Its Renderer is always hidden in Awake, so the object needs a Renderer.
/// </summary>
public class Waypoint : MonoBehaviour {
    // Our variables
    public GameObject[] possibleNodes;  // Nodes that this node is pointing at
	public bool manual = false;			// Should the node use raycasting to find nodes, or only nodes linked in the editor
	public bool actionNode = false;
	public bool VertNode = false;

	public bool trafficNode;
	public GameObject trafficLight;
	public bool redLight;

    public float searchRange = 10.0f;   // How far should the raycasts reach
	public bool noCollisions = true;

    //////////////////////////////////////////////		TRAFFIC NODE FUNCTIONS
	void TrafficLightCheck(){
		// Runs on InvokeRepeating, so redLight here can trail the light's real state by up to 5
		// seconds.
		if (trafficLight.GetComponent<TrafficLight>().redLight){
			redLight = true;
		}
		if (!trafficLight.GetComponent<TrafficLight>().redLight){
			redLight = false;
		}
	}
	
	// Use this for initialization
    void Awake()
    {


        // Turn off the mesh renderer, since we don't want them visible
        gameObject.GetComponent<Renderer>().enabled = false;

        // Setup the raydirections relative to the object
		
		if (trafficNode){
			// Needs trafficLight assigned with a TrafficLight component. The first check is at 1
			// second, then every 5 seconds.
			InvokeRepeating("TrafficLightCheck",1,5);
		}
		
		// Auto-linking writes hits into fixed slots: 0 forward, 1 back, 2 and 3 the two side rays,
		// 4 up, 5 down. A slot is only filled if the array is long enough. Slots with no hit keep
		// whatever was set in the editor.
		if (!manual){
		
	        Vector3 forwardDirection = transform.TransformDirection(Vector3.forward);
	        Vector3 rightDirection = transform.TransformDirection(Vector3.right);
	        Vector3 upDirection = transform.TransformDirection(Vector3.up);
	
	        RaycastHit hit = new RaycastHit();
	
	        // Cast our rays in our 4 directions to look for waypoints
	        if (Physics.Raycast(transform.position, forwardDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
	        {
	            // Draw the direction
	            Debug.DrawLine(transform.position, hit.point, Color.red);
	            if (possibleNodes.Length > 0)
	                possibleNodes[0] = hit.transform.gameObject;
	        }
	        if (Physics.Raycast(transform.position, -forwardDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
	        {
	            // Draw the direction
	            Debug.DrawLine(transform.position, hit.point, Color.red);
	            if (possibleNodes.Length > 1)
	                possibleNodes[1] = hit.transform.gameObject;
	        }
	        if (Physics.Raycast(transform.position, rightDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
	        {
	            // Draw the direction
	            Debug.DrawLine(transform.position, hit.point, Color.red);
	            if (possibleNodes.Length > 2)
	                possibleNodes[2] = hit.transform.gameObject;
	        }
	        if (Physics.Raycast(transform.position, -rightDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
	        {
	            // Draw the direction
	            Debug.DrawLine(transform.position, hit.point, Color.red);
	            if (possibleNodes.Length > 3)
	                possibleNodes[3] = hit.transform.gameObject;
	        }
	
	
			// Vertical links are only searched when VertNode is set, and they need at least 5 or 6
			// slots.
			if (VertNode){
		        if (Physics.Raycast(transform.position, upDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
		        {
		            // Draw the direction
		            Debug.DrawLine(transform.position, hit.point, Color.red);
		            if (possibleNodes.Length > 4)
		                possibleNodes[4] = hit.transform.gameObject;
		        }
		        if (Physics.Raycast(transform.position, -upDirection, out hit, searchRange) && hit.transform.gameObject.tag == "Node")
		        {
		            // Draw the direction
		            Debug.DrawLine(transform.position, hit.point, Color.red);
		            if (possibleNodes.Length > 5)
		                possibleNodes[5] = hit.transform.gameObject;
		        }
			}
		}
		// Needs a Rigidbody whenever noCollisions is set.
		if (noCollisions){
			GetComponent<Rigidbody>().detectCollisions = false;
		}
    }


}
