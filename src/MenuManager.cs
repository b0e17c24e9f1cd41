/*
 * Drives the main menu and the level menu. Start hides the level panel, shows it instead of the
 * main menu when the game scene left param_level at 1, and then loads progress from PlayerPrefs.
 * LevelEnded, LevelMax and the purchase count decide whether each level button is locked, buyable
 * or playable and which star sprite it shows. Buying or starting a level updates playerInfo and
 * saves it, and the coin labels are refreshed from playerInfo every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using PathologicalGames;


public class MenuManager : MonoBehaviour {


	public RectTransform MainMenu ;
    public RectTransform LevelMenu;
	public Sprite blocked;
	public Sprite lvlImage;


	public Sprite[] star;

	/// <summary>
	/// It is static, so it keeps its value across scene loads. LoadPlayerData shows wind0, wind1 or
	/// wind2 for the values 0, 1 or 2 and touches none of them for any other value.
	/// </summary>
	public static int menuWind;

	public GameObject[] lvlButton;
	public GameObject textLoading;

	public int[] lvlCount;

	/// <summary>
	/// Entry i stands for level i + 1. LoadPlayerData sets entries 0 through lvlBuy, so with lvlBuy
	/// 2 the first three levels are open.
	/// </summary>
	public bool[] buyedLvl= new bool[10];
	//	STATE
	[System.Serializable]
	public struct  PlayerData {
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int GAMEMODE;
		public int coins;
		public int lvlBuy;

	}

	public PlayerData playerInfo;

	public Text coinsText,coinsText2;
	public GameObject  wind0, wind1, wind2;

	void Start () {

		HidePanel (LevelMenu);


		if ( PlayerPrefs.HasKey ("param_level") && PlayerPrefs.GetInt("param_level") == 1) {
			ShowPanel (LevelMenu);
			HidePanel (MainMenu);
			// The flag is cleared at once, so the level menu opens this way only for this one
			// return from the game scene.
			PlayerPrefs.SetInt ("param_level", 0);
		} 

		LoadPlayerData ();

	}



	void Update () {


		coinsText.text = playerInfo.coins.ToString ();
		coinsText2.text = playerInfo.coins.ToString ();

	}

	void LoadPlayerData () {
		if (PlayerPrefs.HasKey ("LevelCurrent")) {
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");
		}
		if (PlayerPrefs.HasKey ("LevelEnded")) {
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		}
		if (PlayerPrefs.HasKey ("Score")) {
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}
		if (PlayerPrefs.HasKey ("GAMEMODE")) {
			playerInfo.GAMEMODE = PlayerPrefs.GetInt ("GAMEMODE");
		}
		if (PlayerPrefs.HasKey ("coins")) {
			playerInfo.coins = PlayerPrefs.GetInt ("coins");
		}
		if (PlayerPrefs.HasKey ("lvlBuy")) {
			// When the key is missing, lvlBuy stays 0 and the loop below still opens entry 0, the
			// first level.
			playerInfo.lvlBuy = PlayerPrefs.GetInt ("lvlBuy", 1);
		}

		for (int i = 0; i < playerInfo.lvlBuy+1; i++) {
			buyedLvl [i] = true;
		}
		UpdateStars(lvlButton.Length);

		if (menuWind==0) {
			wind0.SetActive(true);
			wind1.SetActive(false);
			wind2.SetActive(false);
		}

		if (menuWind==1) {
			wind0.SetActive(false);
			wind1.SetActive(true);
			wind2.SetActive (false);
		}
		if (menuWind == 2) {
			wind0.SetActive(false);
			wind1.SetActive(false);
			wind2.SetActive (true);
		}


	}
	public void SetGameMode(int mode)
	{
		playerInfo.GAMEMODE = mode;
	}

	public void menuSetZero()
	{
		menuWind = 0;
	}

	public void SavePlayerData () {
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score);
		PlayerPrefs.SetInt ("GAMEMODE", playerInfo.GAMEMODE);
		PlayerPrefs.SetInt ("coins", playerInfo.coins);
		PlayerPrefs.SetInt ("lvlBuy", playerInfo.lvlBuy);
	}


	public void ShowPanel (RectTransform panelRect) {
		
		panelRect.anchoredPosition = Vector2.zero;

	}
	public void HidePanel (RectTransform panelRect) {
		
		panelRect.anchoredPosition = new Vector2 (0f, 3000f);

	}


	/// <summary>
	/// levelID starts at 1. A level starts only if it was bought, is at most one past LevelEnded,
	/// and is no higher than LevelMax; with LevelEnded 3, levels 1 to 4 qualify.
	/// </summary>
	public void LoadLevel (int levelID) {
		if (buyedLvl [levelID - 1]) {
			if (levelID <= playerInfo.LevelEnded + 1 && levelID <= playerInfo.LevelMax) {
				playerInfo.LevelCurrent = levelID;
				SavePlayerData ();
				textLoading.GetComponent<Text> ().enabled = true;
				Debug.Log ("Level " + levelID + " loaded");
				Application.LoadLevel ("game");
			}
		}
	}
	/// <summary>
	/// lvl is a button index starting at 0. Only the button at index LevelEnded, which is the level
	/// after the furthest one finished, can be bought, and only with at least lvlCount[lvl] coins.
	/// </summary>
	public void bLvl (int lvl)
	{
		if (buyedLvl [lvl] == false) {
			if (lvl == playerInfo.LevelEnded) {
				if (playerInfo.coins >= lvlCount[lvl]) {
					playerInfo.lvlBuy++;
					playerInfo.coins -= lvlCount[lvl];
					buyedLvl [lvl] = true;
					lvlButton [lvl].transform.FindChild ("Text").GetComponent<Text> ().enabled = true;
					lvlButton [lvl].GetComponent<Image> ().sprite = lvlImage;
					SavePlayerData ();
				}
			}
		}
	}
	public void LoadSurvival ()
	{
		playerInfo.LevelCurrent= 11;
		SavePlayerData ();
		textLoading.GetComponent<Text> ().enabled = true;
		Application.LoadLevel ("game");
	}

	void UpdateStars (int n) {
		for (int i = 0; i < n; i++ ) {
			
				// Button i is level i + 1. An unbought button past LevelEnded, at or beyond
				// LevelMax, or at LevelEnded gets the locked look. The bought button at LevelEnded
				// shows star[4] with its price icon hidden. Every other button shows the star
				// sprite for the count saved under lvl(i+1), using 0 when nothing is saved.
				if ((i > playerInfo.LevelEnded && buyedLvl [i] == false) || (playerInfo.LevelMax <=i && buyedLvl [i] == false)) {
					lvlButton [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [4];
					lvlButton [i].transform.FindChild ("Text").GetComponent<Text> ().enabled =false;
					lvlButton [i].GetComponent<Image> ().sprite = blocked;
				} else if (i == playerInfo.LevelEnded && buyedLvl [i] == false) {
				
					lvlButton [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [4];
					lvlButton [i].transform.FindChild ("Text").GetComponent<Text> ().enabled =false;
					lvlButton [i].GetComponent<Image> ().sprite = blocked;
				} else if (i == playerInfo.LevelEnded && buyedLvl [i] == true) {
					if (i > 0) {
						lvlButton [i].transform.FindChild ("countIm").gameObject.SetActive (false);
					}
					lvlButton [i].transform.FindChild("Image").GetComponent<Image>().sprite =  star[4];
				} else {
					if (i > 0) {
						lvlButton [i].transform.FindChild ("countIm").gameObject.SetActive (false);
					}
					// OTHER
					int lvlStar = 0;
					string lvl = "lvl" + (i+1).ToString ();

					if (PlayerPrefs.HasKey (lvl)) {
						lvlStar = PlayerPrefs.GetInt (lvl);
					}

					if (lvlStar >= 0 && lvlStar < 4) {
						lvlButton [i].transform.FindChild("Image").GetComponent<Image>().sprite =  star[lvlStar];
					}

				}
		}
	}

	public void OpenGameURL (string sURL) {
		Application.OpenURL(sURL);
	}

}
