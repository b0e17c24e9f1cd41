/*
 * Runs the player from GameManager's joystick input and keeps its health, energy and food, the HUD
 * bars and the per-level mission counters. Awake loads the saved stats from gm.playerInfo and sets
 * the mission text; Start seeds the shared star total in PlayerTriggerCollider. Each Update in the
 * Play state drains food, advances the action timers and animation, applies turn and move, checks
 * for losing, then tests the current level's goal and calls WINWIN. PlayerTriggerCollider shares
 * state both ways: it fills colobj and coltag for attacks and food, owns starAmount, and raises
 * the counters directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
	
	
	public GameObject player;
	public float runSpeed;
	public float turnSpeed;
	public float attackSpeed;
	public float jumpSpeed;
	public Transform trJump;
	public Transform trForward;
	public Transform trCenter;
	
	
	public int healthMax;
	public int healthCurrent;
	public int energyMax;
	public int energyCurrent;
	public int foodMax;
	public int foodCurrent;

	
	public int counter_People;
	public int counter_DifTramp;
	public int counter_Tramp;
	public int counter_Umbrellas;
	public int counter_Streetlights;
	public int counter_Trash;
	public int counter_Coins;
	public int counter_Hydrants;
	public int counter_CarDestroy;
	public int counter_Star;
	public int counter_Carrot;
	public int counter_ObjectsDestroy;
	
	
	public Image barHealth;
	public Image barEnergy;
	public Image barFood;
	public Text counterXP;
	public Text winXP;
	public Text starText;
	
	
	public int PPL;
	public float jumptimer;
	/// <summary>
	/// jumpf, eatf and attackf count down in AnimUpdate; while any is above zero, moving, turning,
	/// jumping and attacking leave animstate alone.
	/// </summary>
	public float jumpf;
	public float eattimer;
	public float eatf;
	public float attacktimer;
	public float attackf;
	public PlayerTriggerCollider PTC;
	public GameObject btnFood;
	
	public Animation anim;
	
	/// <summary>
	/// Animation codes used by AnimUpdate: 0 idle, 1 run, 2 jump, 3 angry, 4 attack, 5 slow run.
	/// </summary>
	public int animstate;
	
	GameManager gm;
	
	float t;
	
	int lvl;
	public Text TEXTMISS;
	
	public bool btrash;
	
	public bool inAir;
	
	/// <summary>
	/// The sound object is looked up by exact scene name on every call.
	/// </summary>
	public void SoundPlay(string s) 
	{
		GameObject.Find(s).GetComponent<AudioSource>().Play();
	}

	int tutortextcount;
	
	public GameObject textmission;
	public GameObject trman;
	
	public GameObject ScenePrefab;

	void Awake()
	{
		// The scene prefab is created first, so the tag searches later in Awake can find its
		// objects.
		Instantiate(ScenePrefab);
		gm = this.GetComponent<GameManager>();
		
		animstate = 0;
		
		jumptimer = 0.07f;
		eattimer = 1f;
		attacktimer = 1f;
		
		// Saved stats must be loaded before they are copied into the live values below.
		gm.LoadPlayerData();
		
		healthCurrent = gm.playerInfo.PHEALTH;
		energyCurrent = gm.playerInfo.PENERGY;
		foodCurrent = gm.playerInfo.PFOOD;
		
		// XP is counted per level and starts again at zero on every load.
		gm.playerInfo.XP = 0;
		
		// A saved game that ended dead restarts with 25 in each stat, both saved and live.
		if(healthCurrent <= 0)
		{
			gm.playerInfo.PHEALTH = 25;
			gm.playerInfo.PENERGY = 25;
			gm.playerInfo.PFOOD = 25;
			healthCurrent = gm.playerInfo.PHEALTH;
			energyCurrent = gm.playerInfo.PENERGY;
			foodCurrent = gm.playerInfo.PFOOD;
		}

		if(gm.playerInfo.LevelCurrent == 1)
		{
			textmission.GetComponent<Text>().text = "BUTT 2 PEOPLE";
		}
		else
		if(gm.playerInfo.LevelCurrent == 2)
		{
			textmission.GetComponent<Text>().text = "BREAK 15 STREETLIGHTS";
		}
		else
		if(gm.playerInfo.LevelCurrent == 3)
		{
			textmission.GetComponent<Text>().text = "JUMP 3 TIMES ON THE TRAMPOLINE";
		}
		else
		if(gm.playerInfo.LevelCurrent == 4)
		{
			textmission.GetComponent<Text>().text = "COLLECT 20 COINS";
		}
		else
		if(gm.playerInfo.LevelCurrent == 5)
		{
			textmission.GetComponent<Text>().text = "DESTROY 10 CARS";
		}
		else
		if(gm.playerInfo.LevelCurrent == 6)
		{
			textmission.GetComponent<Text>().text = "BREAK 15 HYDRANTS";
		}
		else
		if(gm.playerInfo.LevelCurrent == 7)
		{
			textmission.GetComponent<Text>().text = "EAT 10 STRAW BALE";
		}
		else
		if(gm.playerInfo.LevelCurrent == 8)
		{
			textmission.GetComponent<Text>().text = "BREAK 20 TRASH";
		}
		else
		if(gm.playerInfo.LevelCurrent == 9)
		{
			textmission.GetComponent<Text>().text = "JUMP 5 TIMES AT DIFFERENT TRAMPOLINES";
		}
		else
		if(gm.playerInfo.LevelCurrent == 10)
		{
			textmission.GetComponent<Text>().text = "COLLECT 50 COINS";
		}
		else
		if(gm.playerInfo.LevelCurrent == 11)
		{
			textmission.GetComponent<Text>().text = "YOU MUST SURVIVE!";
		}

		
		// Only level 1 keeps the tutorial object and starts its tutorial counter.
		if(gm.playerInfo.LevelCurrent != 1)
		{
			Destroy(GameObject.Find("TUTOR1"));
		}
		else
		{
			tutortextcount = 1;
		}
		
		// With btrash set, every "TR" tagged object is destroyed.
		GameObject[] trash = GameObject.FindGameObjectsWithTag("TR");
		if(btrash)
		{
		for(int i = 0; i < trash.Length; i++)
		{
		Destroy(trash[i]);
		}
		}
		
	}

	
	
	void Start()
	{
		// Start runs after Awake, so these halves of the maximums are the values play begins with.
		healthCurrent = healthMax/2;
		energyCurrent = energyMax/2;
		foodCurrent = foodMax/2;

		// Level 1 begins paused.
		if(gm.playerInfo.LevelCurrent == 1)
		{
			gm.ChangeState("Pause");
		}
		
		// PlayerTriggerCollider owns the running star total; Update copies it back into
		// counter_Star each frame.
		PTC.starAmount = gm.playerInfo.coins;
	}
	
	public int GetXP()
	{
		return gm.playerInfo.XP;
	}
	
	public void SetXP(int x)
	{
		gm.playerInfo.XP = x;
	}
	
	public void RotatePlayer()
	{
		
		// The nested ifs mean the idle or turn pose is set only when no action timer runs and the
		// stick is nearly centred on the vertical axis.
		if(jumpf == 0)
		if(eatf == 0)
		if(attackf == 0)
		if(Mathf.Abs(gm.JoyPos.y) < 0.1f)	
		{
			if(Mathf.Abs(gm.JoyPos.x) < 0.6f)
			{
				animstate = 0;
			}
			else
			{
				animstate = 5;
			}
		}
		
		// Turns by JoyPos.x times twice turnSpeed degrees on each call, whatever the action state.
		player.transform.Rotate(new Vector3(0, gm.JoyPos.x * turnSpeed * 2, 0));		
	}
	
	public void MovePlayer()
	{
		
		if(jumpf == 0)
		if(eatf == 0)
		if(attackf == 0)
		{
			if(gm.JoyPos.y > 0.2f)
			{
				animstate = 1;
			}
		if(gm.JoyPos.y > 0)
		player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y/2);
		else
		if(gm.JoyPos.y < 0.2f)
		{
		animstate = 5;
		player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y/4);
		}
		}
	}
	
	
	public void PlayerAttack()
	{
		
		if(jumpf == 0)
		if(eatf == 0)
		if(attackf == 0)
		{
		
		// Range with ints excludes 6, so one roll in five costs a point of energy.
		if(UnityEngine.Random.Range(1, 6) == 2)
			energyCurrent--;
		
		if(energyCurrent < 0)
			energyCurrent = 0;
		
		// With the default attacktimer of 1, attackf is above 0.2 right after this line, so the
		// hit check below runs.
		attackf = attacktimer;
		
		if(attackf > 0.2)
		if(PTC.coltag == "ai_man")
		{
		
		if(PTC.colobj != null)
		{
			
		// Each attack takes 10 health from the ManAI currently in contact, as recorded by
		// PlayerTriggerCollider.
		PTC.colobj.GetComponent<ManAI>().healthCurrent-=10;
		
			// XP is granted whenever the target's health is zero or below after the hit.
			if(PTC.colobj.GetComponent<ManAI>().healthCurrent <= 0)
			{
				gm.playerInfo.XP+=50;
			}
		
		
		}
		}
		
	
		
		
		animstate = 4;
		// The attack lunges the player forward through its Rigidbody at twice attackSpeed.
		player.GetComponent<Rigidbody>().velocity = player.transform.forward * attackSpeed * 2;
		
		trman.GetComponent<attackPeople>().t = 1;
		trman.SetActive(true);
		
		SoundPlay("soundJump");
		}
	}
	
	/// <summary>
	/// Called by PlayerTriggerCollider on touching "food"; the raises may pass the maximums until
	/// Update clamps them.
	/// </summary>
	public void PlayerFood()
	{
		healthCurrent+=5;
		energyCurrent+=5;
		foodCurrent+=10;
		counter_Carrot++;
		SoundPlay("soundEat");
		// colobj is the food just touched, since the trigger sets it before calling here.
		Destroy(PTC.colobj);
	}
	
	/// <summary>
	/// Lets the attack crossfade start once per attack; AnimUpdate re-arms it when attackf runs
	/// out.
	/// </summary>
	bool canAttackFlag = true;
	
	public void PlayerJump()
	{
		
		if(jumpf == 0)
		if(eatf == 0)
		if(attackf == 0)
		if(!inAir)
		{
			animstate = 2;
			SoundPlay("soundJump");
			jumpf = jumptimer;
			// The launch points from the player to the trJump marker, so its offset sets both
			// height and angle.
			player.GetComponent<Rigidbody>().velocity = (trJump.position - player.transform.position) * jumpSpeed * 2;
		}
	}

	public void AnimUpdate()
	{
		jumpf -=Time.deltaTime;
		if(jumpf < 0)
			jumpf = 0;
		
		eatf -=Time.deltaTime;
		if(eatf < 0)
			eatf = 0;
		
		attackf-=Time.deltaTime;
		// While attackf is still running, the attack pose overrides any other state chosen this
		// frame.
		if(attackf < 0)
		{
			attackf = 0;
			canAttackFlag = true;
		}
		else
			animstate = 4;
		
		if(animstate == 0 && canAttackFlag)
			anim.CrossFade("Idle");
		else 
		if(animstate == 1)
		{
		anim.CrossFade("Run");
		}
		else
		if(animstate == 2)
		anim.Play("Run");
		else
		if(animstate == 3)
		anim.Play("angry2");
		else
		if(animstate == 4 && canAttackFlag == true && attackf > 0)
		{
		anim.CrossFade("attack");
		canAttackFlag = false;
		}
		else
		if(animstate == 5)
		anim.CrossFade("Run");
	}
	/// <summary>
	/// Pays the level's star reward, saves stats and coins, and hands the win to GameManager. Level
	/// 11 adds no reward.
	/// </summary>
	public void WINWIN()
	{
		
		if(gm.playerInfo.LevelCurrent == 1) counter_Star+=200;
		else
		if(gm.playerInfo.LevelCurrent == 2) counter_Star+=200;
		else
		if(gm.playerInfo.LevelCurrent == 3) counter_Star+=250;
		else
		if(gm.playerInfo.LevelCurrent == 4) counter_Star+=300;
		else
		if(gm.playerInfo.LevelCurrent == 5) counter_Star+=400;
		else
		if(gm.playerInfo.LevelCurrent == 6) counter_Star+=450;
		else
		if(gm.playerInfo.LevelCurrent == 7) counter_Star+=700;
		else
		if(gm.playerInfo.LevelCurrent == 8) counter_Star+=1100;
		else
		if(gm.playerInfo.LevelCurrent == 9) counter_Star+=2000;
		else
		if(gm.playerInfo.LevelCurrent == 10) counter_Star+=1500;

		
		// counter_Star holds PTC.starAmount from the last Update, so the saved coins are that
		// total plus the reward.
		gm.playerInfo.coins = counter_Star;
		gm.playerInfo.PHEALTH = healthCurrent;
		gm.playerInfo.PENERGY = energyCurrent;
		gm.playerInfo.PFOOD = foodCurrent;
		
		SoundPlay("soundWin");
		// The menu is found by name, so it must still be active for Find to return it.
		GameObject.Find("GameMenu").SetActive(false);
		winXP.text = GetXP().ToString();
		gm.Win();
	}
	

	
	void Update()
	{
		
		if(gm.playerInfo.LevelCurrent == 1) TEXTMISS.text = counter_People.ToString() + "/2 PEOPLE BUTTED";
		else
		if(gm.playerInfo.LevelCurrent == 2)TEXTMISS.text = counter_Streetlights.ToString() + "/15 STREETLIGHTS BREAK";
		else
		if(gm.playerInfo.LevelCurrent == 3) TEXTMISS.text = counter_Tramp.ToString() + "/3 TIMES JUMP";
		else
		if(gm.playerInfo.LevelCurrent == 4) TEXTMISS.text = counter_Coins.ToString() + "/20 COINS COLLECT";
		else
		if(gm.playerInfo.LevelCurrent == 5) TEXTMISS.text = counter_CarDestroy.ToString() + "/10 CARS DESTROY";
		else
		if(gm.playerInfo.LevelCurrent == 6) TEXTMISS.text = counter_Hydrants.ToString() + "/15 HYDRANTS BREAK";
		else
		if(gm.playerInfo.LevelCurrent == 7) TEXTMISS.text = counter_Carrot.ToString() + "/10 STRAW BALE EAT";
		else
		if(gm.playerInfo.LevelCurrent == 8) TEXTMISS.text = counter_Trash.ToString() + "/20 TRASH BREAK";
		else
		if(gm.playerInfo.LevelCurrent == 9) TEXTMISS.text = counter_DifTramp.ToString() + "/5 TIMES JUMP AT DIFFERENT TRAMPOLINES";
		else
		if(gm.playerInfo.LevelCurrent == 10) TEXTMISS.text = counter_Coins.ToString() + "/50 COINS COLLECT";
		else
		if(gm.playerInfo.LevelCurrent == 11)
		{
		TEXTMISS.text = "YOU MUST SURVIVE!";
		textmission.GetComponent<Text>().text = "YOU MUST SURVIVE!";
		}

		
		
		
		// Values are clamped only at the top, once per frame; energy is floored at zero in
		// PlayerAttack and food in the hunger tick.
		if(healthCurrent > healthMax)
		healthCurrent = healthMax;
		
		if(energyCurrent > energyMax)
		energyCurrent = energyMax;
		
		if(foodCurrent > foodMax)
		foodCurrent = foodMax;
		
		barHealth.fillAmount = (float)healthCurrent/healthMax;
		barEnergy.fillAmount = (float)energyCurrent/energyMax;
		barFood.fillAmount = (float)foodCurrent/foodMax;
		
		counter_Star = PTC.starAmount;
		starText.text = counter_Star.ToString();
		
		if(gm.gameState == GameManager.GameState.Play)
		{
			t += Time.deltaTime;
			
			// Hunger ticks every 6 seconds of play; for example 10 food lasts 60 seconds, then
			// health falls by 1 every 6 seconds.
			if(t > 6.0f)
			{
				t = 0;
				foodCurrent--;
				
				if(foodCurrent <= 0)
				{
				healthCurrent--;
				foodCurrent = 0;
				}
				
			}
			
			
			counterXP.text = gm.playerInfo.XP.ToString();
			AnimUpdate();
			
			if(gm.JoyPos.x < 0)
			RotatePlayer();
			else
			if(gm.JoyPos.x > 0)
			RotatePlayer();
	
			if(gm.JoyPos.y > 0.1f || gm.JoyPos.y < 0.2f)
			MovePlayer();

			
			if(gm.JoyPos.y == 0 && gm.JoyPos.x == 0 && eatf == 0 && jumpf == 0)
			{
			animstate = 0;
			}

			// Speed rises with energy: 25 energy gives 2.5 + 3.5 = 6.
			runSpeed = energyCurrent/10.0f + 3.5f;
			
			// Roughly one frame in 300 regains a point of energy, so the regain rate follows frame
			// rate.
			if(UnityEngine.Random.Range(0, 300) == 123)
			energyCurrent ++;
			
			if(healthCurrent <= 0)
			{
			// The saved values for the next attempt are set apart from the live values reset
			// below.
			gm.playerInfo.PHEALTH = 40;
			gm.playerInfo.PENERGY = 40;
			gm.playerInfo.PFOOD = 25;
			
			healthCurrent = 25;	
			foodCurrent = 25;			
			energyCurrent = 25;			
			gm.Lose();
			}


			// Only the current level's goal is tested; level 11 has no goal here.
			if(gm.playerInfo.LevelCurrent == 1 && counter_People >= 2)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 2 && counter_Streetlights >= 15)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 3 && counter_Tramp >= 3)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 4 && counter_Coins >= 20)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 5 && counter_CarDestroy >= 10)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 6 && counter_Hydrants >= 15)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 7 && counter_Carrot >= 10)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 8 && counter_Trash >= 20)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 9 && counter_DifTramp >= 5)
			{
				WINWIN();
			}
			else
			if(gm.playerInfo.LevelCurrent == 10 && counter_Coins >= 50)
			{
				WINWIN();
			}
			


		
		}
		
	}
}
