/*
This script is an example of AIBot artificial intelligence that searches for NodePoints 
in a scene and makes the AIBot travel to them
*/
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

 

public class AI : MonoBehaviour
{

    public GameObject ragdoll;
	
    public string Action = "Idle_Combat_Shoulders";
	public string Walk = "Move_Walk225";
	public string Run = "Move_Sprint450";

    public GameObject[] possibleNodes;
	public GameObject curNode;
    public GameObject preNode;
	private GameObject newNode;

	/// <summary>
	/// Speed is in units per second because Update scales it by Time.deltaTime; the default 0.04
	/// covers 0.4 units in ten seconds.
	/// </summary>
	public float speed = 0.04f;
	/// <summary>
	/// Each turning frame slerps by Time.deltaTime * 3 * damping of the remaining angle; at 0.02 s
	/// with damping 6, that is 0.36.
	/// </summary>
	public float damping = 6.0f;

 
    public bool doesActions = false;
 
    public bool doesAnimations = true;
     
    public bool dontBackTrack = false;
 
	public bool animanim = false;
	public bool male = false;

	private Animator animator;

	void Start(){
		animator = GetComponent<Animator>();
	}

	void Awake () {
		animator = GetComponent<Animator>();
	}

    public void Update() 
	{

		if(curNode != null){
			
			// Turning happens only every third frame, while forward movement happens every frame.
			if(Time.frameCount % 3 == 0){
				Quaternion rotation = Quaternion.LookRotation (curNode.transform.position - transform.position);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 3.0f * damping);
			}
		
			// Within 0.3 units the node counts as reached, and the next one is taken from its
			// Waypoint.
			if (Vector3.Distance(curNode.transform.position, transform.position) > 0.3f) {
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
			} else {
				curNode = FindNewNode ();
				newNode = null;
			}

		}

		if(curNode == null){
			return;
		}
	}

	/// <summary>
	/// Always takes entry 0 of the reached node's Waypoint possibleNodes and records the reached
	/// node as preNode.
	/// </summary>
	public GameObject FindNewNode () {
		newNode = curNode.GetComponent<Waypoint> ().possibleNodes [0];
        preNode = curNode;
		return newNode;
	}


	/// <summary>
	/// Returns the Node-tagged object nearest the bot, comparing squared distances, which rank the
	/// same way as distances. With no tagged object it returns the bot's own gameObject.
	/// </summary>
	public GameObject FindStartNode () {

		GameObject closest = gameObject;
		GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("Node") ;
		float closestDist = float.PositiveInfinity;
		Vector3 currTransPos = transform.position;

		foreach(GameObject go in gameObjs){
			Vector3 diff = (go.transform.position - currTransPos);
			float currDist = diff.sqrMagnitude;
			if(currDist < closestDist){
				closest = go;
				closestDist = currDist;
			}
		}
		return closest;
	}
	void LateUpdate ()
	{
	}


    IEnumerator DoAction ()
    {
        speed = 0f;
        yield return new WaitForSeconds(Random.Range(3, 12));
        speed = 2f;
    }
}
