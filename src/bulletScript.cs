/*
 * Fired projectile: takes the player's rotation, is pushed forward every physics step, and
 * explodes on any collision, with extra effects for cars and destroyable props.
 */
using UnityEngine;

public class bulletScript : MonoBehaviour {
	public float speed;
	public GameObject explosion;
	private GameObject gm;
	// Use this for initialization
	void Start () {
		gm = GameObject.Find("GameManager");
		transform.eulerAngles = GameObject.Find("Player").transform.eulerAngles;
	}
	void FixedUpdate(){
		// Applied every physics step, so the bullet keeps accelerating forward.
		GetComponent<Rigidbody>().AddForce(transform.forward*speed * 5);
	}
	
	void Explosion () {
		Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
	void OnCollisionEnter(Collision coll){
		if (coll.collider.tag == "car"){
			coll.gameObject.GetComponent<carDestroy>().DieCar();
			gm.GetComponent<PlayerController>().SoundPlay("soundCar");
			Explosion();
		} else 	if (coll.gameObject.GetComponent<canBeDestroy>() != null){
			gm.GetComponent<GameManager>().playerInfo.XP += coll.gameObject.GetComponent<canBeDestroy>().score;
			coll.gameObject.GetComponent<canBeDestroy>().Boom();
			gm.GetComponent<PlayerController>().SoundPlay("soundPunch");
			Explosion ();
		} else if (coll != null){
			Explosion();
		}
		
	}
	
	
}
