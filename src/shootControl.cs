/*
 * Handles the bazooka: each Update mirrors the ammo count to the UI and hides the weapon and
 * button when empty; Shoot fires from two points at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class shootControl : MonoBehaviour {
	public GameObject bazooka;
	public GameObject bullet;
	public float speed;
	public int bulletAmount;
	public GameObject btnShoot;
	public Text bulletText;
	public Transform[] shootPoints;
	public Animation[] bazookaAnim;
	// Use this for initialization
	void Start () {
	
	}
	public void SoundPlay(string s){
		 GameObject.Find(s).GetComponent<AudioSource>().Play();
	}
	// Update is called once per frame
	void Update () {
		bulletText.text = bulletAmount.ToString();
		if (bulletAmount > 0){
			bazooka.SetActive(true);
			btnShoot.SetActive(true);
		} else {
			bazooka.SetActive(false);
			btnShoot.SetActive(false);
			for (int i = 0 ; i < 2; i++){
				bazookaAnim[i].Play("idle");
			}
		}
	}
	public void Shoot(){
		// Both shoot points fire per call yet one ammo unit is spent, so bulletAmount counts
		// volleys.
		for (int i = 0; i< 2; i++){
			SoundPlay("soundShoot");
			bazookaAnim[i].Play("shoot");
			bullet.GetComponent<bulletScript>().speed = speed;
			Instantiate(bullet,shootPoints[i].position, Quaternion.identity);
		}
		bulletAmount--;
		
	}
}
