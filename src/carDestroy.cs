/*
 * Destroys a car when hit: it counts the kill, shows a score label above it, adds the score to XP,
 * releases its physics and removes the object.
 */
using UnityEngine;

public class carDestroy : MonoBehaviour {
	public int score;
	public GameObject scoreText;
	Vector3 scorePos;
	GameObject gm;
	
	// Use this for initialization
	void Start () 
	{
		gm = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void DieCar(){
		gm.GetComponent<GameManager>().plc.counter_CarDestroy++;
		scorePos = new Vector3(transform.position.x,transform.position.y +0.7f,transform.position.z);
		// Text is written to the prefab, so the spawned label carries this car's score.
		scoreText.GetComponent<TextMesh>().text = "+ " + score.ToString();	
		Instantiate(scoreText, scorePos, Quaternion.identity);
				
		GetComponent<NavMeshAgent>().enabled = false;
		gm.GetComponent<GameManager>().playerInfo.XP += score;
		GetComponent<Car>().enabled = false;
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		GetComponent<Rigidbody>().AddForce(new Vector3(0,0,50000));
		gameObject.layer = 10;
		Destroy(gameObject);
	}
}
