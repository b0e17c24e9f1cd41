/*
 * Makes a prop destructible: the first call to Boom spawns a floating score label, bumps per-kind
 * counters on the player controller and, for people, swaps the object for a ragdoll; every call
 * then flings the body with random force and torque.
 */
using UnityEngine;

public class canBeDestroy : MonoBehaviour {
	public int score;
	public GameObject scoreText;
	public Vector3 scorePos;
	public bool isMan;
	public bool isStreetlight;
	public bool isHydrant;
	public bool isTrash;
	public bool destr;
	public GameObject cube;
	public GameObject RagdollThis;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Boom (){
		// The destr flag limits score, counters and ragdoll to the first hit only.
		if (!destr){
		
		scorePos = new Vector3(transform.position.x,transform.position.y +0.7f,transform.position.z);
		gameObject.name = "susla";
		// The label text is set on the prefab itself before instantiation, so the spawned copy
		// shows it.
		scoreText.GetComponent<TextMesh>().text = "+ " + score.ToString();	
		Instantiate(scoreText, scorePos, Quaternion.identity);
			
		destr = true;
		if (isStreetlight) GameObject.Find ("GameManager").GetComponent<PlayerController>().counter_Streetlights++;
		if (isHydrant) GameObject.Find ("GameManager").GetComponent<PlayerController>().counter_Hydrants++;
		if (isTrash) GameObject.Find ("GameManager").GetComponent<PlayerController>().counter_Trash++;
		if (isMan){
			GetComponent<NavMeshAgent>().enabled = false;
			GameObject.Find ("GameManager").GetComponent<PlayerController>().counter_People++;
			Instantiate(RagdollThis,transform.position,Quaternion.identity);
			Destroy(gameObject);
			}
		}
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().AddForce(new Vector3(
			 Random.Range(-75,75),
			 Random.Range(50,200),
			 Random.Range(-75,75)
			)
		);
		GetComponent<Rigidbody>().AddTorque(new Vector3(
			 Random.Range(-175,175),
			 Random.Range(-175,175),
			 Random.Range(-175,175)
			)
		);
	}
}
