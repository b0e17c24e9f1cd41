using UnityEngine;

public class menGo : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The static menuWind survives the scene load, so the menu opens window 1 (upgrades) or 2
	/// (levels).
	/// </summary>
	public void LoadUpgrades(){
		MenuManager.menuWind = 1;
		Application.LoadLevel("menu");
	}
	public void LoadLvls(){
		MenuManager.menuWind = 2;
		Application.LoadLevel("menu");
	}
}
