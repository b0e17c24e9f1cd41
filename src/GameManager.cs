/*
 * Runs one level's session. Awake reads saved progress and upgrade levels from PlayerPrefs, clears
 * the star count and enters Play. ChangeState, Win and Lose set a GameState together with
 * Time.timeScale: 1 for Play and 0 for the others. Win and Lose replace the game screen with a
 * result screen. The four scene-loading methods each save first and reset timeScale to 1, so the
 * next scene does not start frozen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
	using PathologicalGames;

public class GameManager : MonoBehaviour {

	public PlayerController plc;
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;
	public GameManager.GameState gameState;
	public GameObject PL;
	public string gameURL;

	public Vector2 JoyPos;
	public PlayerData playerInfo;

	public Sprite[] star;

	//  GAME STATE
	public enum GameState {
		Play,
		Pause,
		Win, 
		Lose
	}

	//	PLAYER STRUCT
	[System.Serializable]
	public struct  PlayerData {
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;
		public int coins;
		/// <summary>
		/// XP is added to Score when saving but is never stored under its own key. The in-memory
		/// Score stays as loaded, so repeated saves in one session write the same total.
		/// </summary>
		public int XP;
		public int PHEALTH;
		public int PENERGY;
		public int PFOOD;
		public int GAMEMODE;

	}

	void Awake () {

		// This must run before ChangeState, and plc must already be assigned, because it writes
		// the max stats on that PlayerController.
		LoadPlayerData ();

		//	RESET DATA
		playerInfo.Star = 0;

		//	INIT GAME
		ChangeState ("Play");

	}


	public void SetJoy(Vector2 v)
	{
		JoyPos = v;
	}



	void Update () {
			if (gameState==GameManager.GameState.Play) {
			}
	}

	//	TIMESCALE
	public void SetPlaySpeed(float speed){
		Time.timeScale = speed;
	}

	//	STATE
	public void ChangeState (string state) {
		
		//DEBUG
		Debug.Log ("Switch game state to " + state );

		// An unknown name only logs a warning and leaves gameState and timeScale unchanged.
		switch (state) {
			case "Play":
				gameState = GameState.Play;
				Time.timeScale = 1;
				break;
			case "Pause":
				gameState = GameState.Pause;
				Time.timeScale = 0;
				break;
			case "Win":
				gameState = GameState.Win;
				Time.timeScale = 0;
				break;
			case "Lose":
				gameState = GameState.Lose;
				Time.timeScale = 0;
				break;
			default:
				Debug.LogWarning ("STATE NOT FOUND!");
				break;
		
		}
	}



	public void LevelRestart () {
		SavePlayerData ();
		Time.timeScale = 1f;
		Application.LoadLevel ("game");
	}

	public void LevelNext () {
		SavePlayerData ();
		// The same game scene is reloaded, so the next level is chosen only through the saved
		// LevelCurrent that LoadPlayerData reads back.
		playerInfo.LevelCurrent++;
		SavePlayerData ();
		Time.timeScale = 1f;
			Application.LoadLevel ("game");
	}

	public void LoadMenu () {
		// MenuManager.Start reads param_level: 1 opens the level menu instead of the main menu,
		// and 0 keeps the main menu.
		PlayerPrefs.SetInt ("param_level", 0);
		SavePlayerData ();
		Time.timeScale = 1f;
		Application.LoadLevel ("menu");
	}

	public void LoadMenulLevel () {
		PlayerPrefs.SetInt ("param_level", 1);
		SavePlayerData ();
		Time.timeScale = 1f;
		Application.LoadLevel ("menu");
	}

	public void Lose () {

		// These objects and every sound object below must exist under these exact names; otherwise
		// Find returns null and the chained call throws.
		GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pEndTimedEvent("GameTime");
		GameObject.Find ("GBNHZshow").GetComponent<GBNHZshow> ().ShowNow ();
		gameState = GameState.Lose;
		Time.timeScale = 0;
		Debug.Log ("Lose");
		screenGame.SetActive(false);
		screenLose.SetActive(true);

        // Sounds are muted rather than stopped, except the city loop, which is also stopped.
        // soundDeath still plays at timeScale 0, because AudioSource playback does not follow
        // timeScale.
        GameObject.Find ("soundWin").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundEat").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundCity").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundCity").GetComponent<AudioSource> ().Stop ();
        GameObject.Find ("soundJump").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundPunch1").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundCoin").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundGoat").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundHealth").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundKick").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundManScream").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundOuch").GetComponent<AudioSource> ().mute = true;
        GameObject.Find ("soundBack").GetComponent<AudioSource> ().mute = true;

        GameObject.Find ("soundDeath").GetComponent<AudioSource> ().Play();
		Time.timeScale = 0f;
	}

	public void Win () {

		GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pEndTimedEvent("GameTime");
		GameObject.Find ("GBNHZshow").GetComponent<GBNHZshow> ().ShowNow ();
		// Win always sets 3 stars, so the clamp keeps 3, and SetLevelStar stores it unless the
		// level already holds 3.
		playerInfo.Star = 3;

		gameState = GameState.Win;
		Time.timeScale = 0;
		Debug.Log ("Win " +playerInfo.Star.ToString() + " stars");
		screenGame.SetActive(false);
		screenWin.SetActive(true);

        playerInfo.Star = Mathf.Clamp(playerInfo.Star, 0, 3);

		SetLevelStar (playerInfo.Star);


		// LevelEnded only rises: replaying level 2 with LevelEnded 5 leaves it at 5.
		if (playerInfo.LevelCurrent > playerInfo.LevelEnded) {
			playerInfo.LevelEnded = playerInfo.LevelCurrent;
		}

		SavePlayerData ();

	}


	public void LoadPlayerData () {
		
		// Each upgrade level adds 10 to a base of 100, so hpLvl 3 gives a healthMax of 130.
		plc.healthMax = 100 + 10 * PlayerPrefs.GetInt ("hpLvl", 0);
		plc.energyMax = 100 + 10 * PlayerPrefs.GetInt ("enLvl", 0);
		plc.foodMax	= 100 + 10 * PlayerPrefs.GetInt ("fdLvl", 0);

		// A missing key leaves its field unchanged, which is 0 on a first run. Health, energy and
		// food instead default to 40, 80 and 40.
		if (PlayerPrefs.HasKey ("LevelCurrent")) {
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");
		}

		if (PlayerPrefs.HasKey ("LevelEnded")) {
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		}

		if (PlayerPrefs.HasKey ("Score")) {
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}

		if (PlayerPrefs.HasKey ("coins")) {
			playerInfo.coins = PlayerPrefs.GetInt ("coins");
		}

		if (PlayerPrefs.HasKey ("PHEALTH")) {
			playerInfo.PHEALTH = PlayerPrefs.GetInt ("PHEALTH");
		} else {
			playerInfo.PHEALTH = 40;
		}

		if (PlayerPrefs.HasKey ("PENERGY")) {
			playerInfo.PENERGY = PlayerPrefs.GetInt ("PENERGY");
		} else {
			playerInfo.PENERGY = 80;
		}

		if (PlayerPrefs.HasKey ("PFOOD")) {
			playerInfo.PFOOD = PlayerPrefs.GetInt ("PFOOD");
		} else {
			playerInfo.PFOOD = 40;
		}
	}

	/// <summary>
	/// Score is written as the loaded Score plus this session's XP. Health, energy and food are
	/// raised to floors of 40, 40 and 25 before saving, so a stored value is never below those.
	/// </summary>
	void SavePlayerData () {
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score + playerInfo.XP);
		PlayerPrefs.SetInt ("coins", playerInfo.coins);

		if (playerInfo.PHEALTH < 40) {
			playerInfo.PHEALTH = 40;
		}
		PlayerPrefs.SetInt ("PHEALTH", playerInfo.PHEALTH);

		if (playerInfo.PENERGY < 40) {
			playerInfo.PENERGY = 40;
		}
		PlayerPrefs.SetInt ("PENERGY", playerInfo.PENERGY);

		if (playerInfo.PFOOD < 25) {
			playerInfo.PFOOD = 25;
		}
		PlayerPrefs.SetInt ("PFOOD", playerInfo.PFOOD);

	}

	/// <summary>
	/// Reads the stars stored under "lvl" plus LevelCurrent, for example lvl3, and returns 0 when
	/// none are saved.
	/// </summary>
	int GetLevelStar () {
		int lvlStar = 0;

		string lvl = "lvl" + playerInfo.LevelCurrent.ToString ();
		if (PlayerPrefs.HasKey (lvl)) {
			lvlStar = PlayerPrefs.GetInt (lvl);
		}

		return lvlStar;
	}
	/// <summary>
	/// Writes only the first result for a level, or a later one that beats the stored count, so a
	/// level's best never drops.
	/// </summary>
	void SetLevelStar (int stars) {
		int lastStars = 0;

		string lvl = "lvl" + playerInfo.LevelCurrent.ToString ();
		if (PlayerPrefs.HasKey (lvl)) {
			lastStars = PlayerPrefs.GetInt (lvl);

			if (lastStars < stars) {

				PlayerPrefs.SetInt (lvl, stars);
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}

		} else {
			PlayerPrefs.SetInt (lvl, stars);
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
		}
	}

	public void OpenGameURL (string sURL) {
		Application.OpenURL(sURL);
	}
		
}
