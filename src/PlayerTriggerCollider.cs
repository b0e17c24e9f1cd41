/*
 * Records what the player is touching and handles cars, stars and food on contact, feeding the
 * results into PlayerController on the "GameManager" object.
 */
using UnityEngine;

public class PlayerTriggerCollider : MonoBehaviour
{
	public Rigidbody rb;
	
	public string coltag;
	public GameObject colobj;
	
	public int starAmount;
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject != null)
		{
		// colobj and coltag keep only the latest entry, and PlayerAttack and PlayerFood read them.
		colobj = col.gameObject;
		coltag = col.gameObject.tag;

		if(col.gameObject.tag == "car")
		{
			// Knockback points away from the car at a fixed speed of 10, whatever the distance.
			Vector3 knockbackDirection = this.transform.position
				- col.transform.position;
				rb.velocity = knockbackDirection.normalized * 10;
		GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent-=5;
		GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundPunch");
		}
		
		if(col.gameObject.tag == "star")
		{
		GameObject.Find("GameManager").GetComponent<PlayerController>().counter_Coins++;
		GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundCoin");
		// Each star adds 10 to the shared total that PlayerController shows and saves.
		starAmount+=10;
		Destroy(col.gameObject);
		}
	 	
		if(coltag == "food")
		GameObject.Find("GameManager").GetComponent<PlayerController>().PlayerFood();
		

		}
		else
		coltag = "null";
	}
		
	/// <summary>
	/// Leaving any trigger clears the record, even if another trigger is still overlapped.
	/// </summary>
	void OnTriggerExit (Collider col) 
	{
		colobj = null;
		coltag = "null";
	}

}
