/*
 * Runs a shop for three upgrades with levels 0–10 kept in PlayerPrefs. Each Buy method compares
 * MenuManager coins with Count at the current level, then spends them, raises the level and saves.
 * Update redraws the bars and next prices every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyManager : MonoBehaviour {

	public int[] Count;

	public int hpLvl;
	public int enLvl;
	public int fdLvl;

	public Image hpImage;
	public Image enImage;
	public Image fdImage;

	public Text hpCount;
	public Text enCount;
	public Text fdCount;


	// Use this for initialization
	void Start () {
		// GetInt returns 0 for unsaved keys, so a new player starts at level 0.
		hpLvl = PlayerPrefs.GetInt ("hpLvl");
		enLvl = PlayerPrefs.GetInt ("enLvl");
		fdLvl = PlayerPrefs.GetInt ("fdLvl");
	}
	
	// Update is called once per frame
	void Update () {
		// Level 10 fills the bar; for example, level 4 shows 0.4.
		hpImage.fillAmount = hpLvl / 10f;
		enImage.fillAmount = enLvl / 10f;
		fdImage.fillAmount = fdLvl / 10f;

		// Count needs 11 entries (indices 0–10), since a maxed level still indexes it.
		hpCount.text = Count [hpLvl].ToString ();
		enCount.text = Count [enLvl].ToString ();
		fdCount.text = Count [fdLvl].ToString ();
	}

	void Save(){
		PlayerPrefs.SetInt ("hpLvl", hpLvl);
		PlayerPrefs.SetInt ("enLvl", enLvl);
		PlayerPrefs.SetInt ("fdLvl", fdLvl);

	}

	public void BuyHp(){
		if (GetComponent<MenuManager> ().playerInfo.coins >= Count [hpLvl] && hpLvl < 10) {
			GetComponent<MenuManager> ().playerInfo.coins -= Count [hpLvl];
			hpLvl++;
			Save ();
		}
	}
	public void BuyEn(){
		if (GetComponent<MenuManager> ().playerInfo.coins >= Count[enLvl] && enLvl < 10) {
			GetComponent<MenuManager> ().playerInfo.coins -= Count [enLvl];
			enLvl++;
			Save ();
		}
	}
		public void BuyFd(){
		if (GetComponent<MenuManager> ().playerInfo.coins >= Count [fdLvl] && fdLvl < 10) {
			GetComponent<MenuManager> ().playerInfo.coins -= Count [fdLvl];
			fdLvl++;
			Save ();
		}
	}
}
