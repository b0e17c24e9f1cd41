/*
 * Drives the game scene end to end through the Play base class: each test calls Open with the
 * scene name and key=value settings such as LevelCurrent or coins, feeds text commands to Do
 * (clicking a method on an object, running frames, trigger enter, exit and stay events, hits,
 * joystick input), and asserts on script fields, which objects exist, displayed texts, the time
 * scale and PlayerPrefs. Several tests call Open again part way through to check the scene as it
 * comes up with new settings. Printed captures what the commands write to the console, for results
 * the game only prints, such as warnings, ads and links.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The player's session in the game scene.
public class GameTests : Play {
	/// <summary>
	/// A property rather than a stored field, so each use repeats the lookup by name instead of
	/// holding a Transform from an earlier Open.
	/// </summary>
	static Transform Player { get { return Get<Transform> ("Player"); } }

	static string Printed (params string[] commands) {
		TextWriter was = Console.Out;
		StringWriter said = new StringWriter ();
		Console.SetOut (said);
		// Console.Out is swapped for the StringWriter only while the commands run; the finally
		// block restores the old writer even when a command throws, so later tests still print
		// normally.
		try { Do (commands); } finally { Console.SetOut (was); }
		return said.ToString ();
	}

	/// <summary>
	/// Level 1 comes up paused with its tutorial: after Play, TUTOR1 stays at height 0 through 290
	/// frames, has risen by frame 390 and is gone by frame 510, while level 2 comes up in Play with
	/// no tutorial.
	/// </summary>
	[Fact]
	public void ASessionStartsFromSavedProgressAndLevelOneWithItsTutorial () {
		Open ("game", "LevelCurrent=1", "coins=70");
		Assert.Equal ("BUTT 2 PEOPLE", TextOf ("MissionTitle"));
		Assert.True (Exists ("City(Clone)"));
		Assert.False (Exists ("Litter"));
		Assert.Equal (new[] { 50, 50, 50 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent });
		Assert.Equal (GameManager.GameState.Pause, Gm.gameState);
		Do ("click GameManager ChangeState Play", "frames 290");
		// The Stars text shows the saved coins value, 70.
		Assert.Equal ("70", TextOf ("Stars"));
		Assert.Equal (0, Get<Transform> ("TUTOR1").localPosition.y);
		Do ("frames 100");
		Assert.True (Get<Transform> ("TUTOR1").localPosition.y > 0);
		Do ("frames 120");
		Assert.False (Exists ("TUTOR1"));
		Open ("game", "LevelCurrent=2");
		Assert.False (Exists ("TUTOR1"));
		Assert.Equal (GameManager.GameState.Play, Gm.gameState);
	}

	/// <summary>
	/// Pause and Win set the time scale to 0, Play sets it back to 1, and SetPlaySpeed writes its
	/// argument as the scale.
	/// </summary>
	[Fact]
	public void StatesSetTheTimeScaleAndAnUnknownStateOnlyWarns () {
		Open ("game", "LevelCurrent=2");
		Do ("click GameManager ChangeState Pause");
		Assert.Equal (0, Time.timeScale);
		Do ("click GameManager SetPlaySpeed 2");
		Assert.Equal (2, Time.timeScale);
		Do ("click GameManager ChangeState Win");
		Assert.Equal (GameManager.GameState.Win, Gm.gameState);
		Assert.Equal (0, Time.timeScale);
		Do ("click GameManager ChangeState Lose", "click GameManager ChangeState Play");
		Assert.Equal (1, Time.timeScale);
		// The speed 3 set between the two unknown states is still in force afterwards, so an
		// unknown state name leaves both the state and the time scale as they were and only prints
		// the warning.
		Assert.Contains ("STATE NOT FOUND", Printed ("click GameManager ChangeState Dance", "click GameManager SetPlaySpeed 3", "click GameManager ChangeState Dance"));
		Assert.Equal (GameManager.GameState.Play, Gm.gameState);
		Assert.Equal (3, Time.timeScale);
	}

	[Fact]
	public void TheJoystickMovesAndTurnsThePlayer () {
		Open ("game", "LevelCurrent=2");
		Do ("joy 0 1", "frames 50");
		Assert.True (Player.position.z > 3);
		Assert.Equal ("Run", Pc.anim.playing);
		// Run speed follows energy: with energy at 50, for example, it must lie between 8.4 and
		// 8.5.
		Assert.InRange (Pc.runSpeed, Pc.energyCurrent / 10f + 3.4f, Pc.energyCurrent / 10f + 3.5f);
		Do ("joy 1 0", "frames 10");
		// The yaw is read through the stub's eulerAngles, which keeps it in 0 to 360, and compared
		// to two decimals.
		Assert.Equal (40, Player.eulerAngles.y, 2);
		Do ("joy 0 0", "frames 2");
		Assert.Equal ("Idle", Pc.anim.playing);
	}

	/// <summary>
	/// A jump is refused while the player is off the ground: after the trigger leaves the Street
	/// and ten frames pass, PlayerJump leaves the zeroed velocity alone, and a stay event on the
	/// Street lets it push again.
	/// </summary>
	[Fact]
	public void AJumpOnlyLeavesTheGround () {
		Open ("game", "LevelCurrent=2");
		Do ("click GameManager PlayerJump");
		// Assert.Equal on vectors goes through the stub's Equals, so it compares within a squared
		// distance of 1e-10 rather than exactly.
		Assert.Equal (new Vector3 (0, 6, 3), Player.GetComponent<Rigidbody> ().velocity);
		Player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Do ("exit PlayerTrigger Street", "frames 10", "click GameManager PlayerJump");
		Assert.Equal (Vector3.zero, Player.GetComponent<Rigidbody> ().velocity);
		Do ("stay PlayerTrigger Street", "click GameManager PlayerJump");
		Assert.NotEqual (Vector3.zero, Player.GetComponent<Rigidbody> ().velocity);
	}

	/// <summary>
	/// A man touched by the armed head hitbox counts once, leaves a ragdoll and shows a +10 score
	/// text, with the player moving forward at 6 along z.
	/// </summary>
	[Fact]
	public void AButtBreaksPeopleOnlyWhileTheHitboxIsArmed () {
		Open ("game", "LevelCurrent=2");
		Do ("click GameManager PlayerAttack", "enter HeadHitbox Man");
		Assert.Equal (new Vector3 (0, 0, 6), Player.GetComponent<Rigidbody> ().velocity);
		Assert.Equal (1, Pc.counter_People);
		Assert.True (Exists ("Ragdoll(Clone)"));
		Assert.Equal ("+ 10", Get<TextMesh> ("ScoreText(Clone)").text);
		// Sixty frames later the hitbox object is gone, so a second touch counts nothing and two
		// men named Man with the rat tag remain.
		Do ("frames 60", "enter HeadHitbox Man");
		Assert.False (Exists ("HeadHitbox"));
		Assert.Equal (1, Pc.counter_People);
		Assert.Equal (2, Array.FindAll (GameObject.FindGameObjectsWithTag ("rat"), g => g.name == "Man").Length);
	}

	/// <summary>
	/// One butt takes the bot to 10 health, drawn as pips: Pip4 is still shown while the fifth slot
	/// has only EmptyPip5; a second butt fifty frames later kills it for 50 XP, which the restart
	/// and return to the menu add to the saved Score, 100 + 50 = 150.
	/// </summary>
	[Fact]
	public void AButtTakesABotsHealthShownInPipsAndAKillGivesXP () {
		Open ("game", "LevelCurrent=2", "Score=100");
		Do ("enter PlayerTrigger Bot", "click GameManager PlayerAttack", "frames 1");
		Assert.Equal (10, Get<ManAI> ("Bot").healthCurrent);
		Assert.True (Exists ("Pip4"));
		Assert.False (Exists ("Pip5"));
		Assert.True (Exists ("EmptyPip5"));
		Do ("frames 50", "click GameManager PlayerAttack");
		Assert.Equal (0, Get<ManAI> ("Bot").healthCurrent);
		Assert.Equal (50, Pc.GetXP ());
		Do ("click GameManager LevelRestart", "frames 1", "click GameManager LoadMenu");
		Assert.Equal (150, PlayerPrefs.GetInt ("Score"));
	}

	[Fact]
	public void FoodFeedsHungerDrainsAndDeathLosesTheGame () {
		Open ("game", "LevelCurrent=2");
		Do ("enter PlayerTrigger Straw");
		Assert.Equal (new[] { 55, 55, 60, 1 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Pc.counter_Carrot });
		Assert.Equal (9, GameObject.FindGameObjectsWithTag ("food").Length);
		// After 301 frames food has dropped by one, from 60 to 59.
		Do ("frames 301");
		Assert.Equal (59, Pc.foodCurrent);
		// If each car costs the 5 health the coin test shows, eleven hits take 55 health to 0, and
		// the next frame ends the game as lost.
		for (int i = 0; i < 11; i++) Do ("enter PlayerTrigger ParkedCar");
		string said = Printed ("frames 1");
		Assert.Equal (GameManager.GameState.Lose, Gm.gameState);
		Assert.True (Gm.screenLose.activeSelf);
		Assert.False (Gm.screenGame.activeSelf);
		Assert.True (Get<AudioSource> ("soundWin").mute);
		Assert.True (Get<AudioSource> ("soundDeath").isPlaying);
		// The loss is also reported only on the console: the GameTime timed event ends and an ad
		// is announced.
		Assert.Contains ("timed event GameTime ended", said);
		Assert.Contains ("an ad would show", said);
		Assert.Equal (new[] { 40, 40, 25 }, new[] { Gm.playerInfo.PHEALTH, Gm.playerInfo.PENERGY, Gm.playerInfo.PFOOD });
	}

	/// <summary>
	/// On level 4 one coin lifts Stars from the saved 30 to 40 and the mission to 1 of 20.
	/// </summary>
	[Fact]
	public void ACoinAddsStarsAndACarKnocksThePlayerBack () {
		Open ("game", "LevelCurrent=4", "coins=30");
		Do ("enter PlayerTrigger Coin", "frames 1");
		Assert.Equal ("40", TextOf ("Stars"));
		Assert.Equal ("1/20 COINS COLLECT", TextOf ("Mission"));
		Assert.Equal (49, GameObject.FindGameObjectsWithTag ("star").Length);
		Do ("enter PlayerTrigger ParkedCar");
		Assert.Equal (45, Pc.healthCurrent);
		// A parked car costs 5 health and knocks the player back at speed 10, checked to three
		// decimals, toward +x and -z.
		Vector3 knock = Player.GetComponent<Rigidbody> ().velocity;
		Assert.Equal (10, knock.magnitude, 3);
		Assert.True (knock.x > 0 && knock.z < 0);
	}

	/// <summary>
	/// Level 5 hides the bazooka and its shoot button until the ammo pickup is touched; it then
	/// holds 10 rounds, and a new Ammo(Clone) appears 160 frames later.
	/// </summary>
	[Fact]
	public void TheBazookaTakesAmmoShootsAndBreaksCarsAndDestructibles () {
		Open ("game", "LevelCurrent=5");
		Do ("frames 1");
		Assert.False (Exists ("Bazooka"));
		Assert.False (Exists ("BtnShoot"));
		Do ("enter Ammo PlayerTrigger", "frames 1");
		Assert.Equal (10, Get<shootControl> ("GameManager").bulletAmount);
		Assert.True (Exists ("Bazooka"));
		Assert.False (Exists ("Ammo"));
		Do ("click GameManager Shoot", "frames 1");
		Assert.Equal ("9", TextOf ("AmmoCount"));
		Assert.Equal (2, UnityEngine.Object.FindObjectsOfType (typeof (bulletScript)).Length);
		// One bullet hit breaks the parked car and one the hydrant; together they give 120 XP and
		// the bullet is removed.
		Do ("hit Bullet(Clone) ParkedCar", "hit Bullet(Clone) Hydrant");
		Assert.Equal (1, Pc.counter_CarDestroy);
		Assert.False (Exists ("ParkedCar"));
		Assert.Equal (1, Pc.counter_Hydrants);
		Assert.Equal (120, Pc.GetXP ());
		Assert.False (Exists ("Bullet(Clone)"));
		Do ("frames 160");
		Assert.True (Exists ("Ammo(Clone)"));
	}

	/// <summary>
	/// Every hit counts as a bounce, but the distinct-spring counter rises only for a spring not
	/// hit before: Spring1, Spring1, Spring2 gives 3 bounces and 2 springs.
	/// </summary>
	[Fact]
	public void ASpringBouncesAPlayerFromAboveAndCountsEachSpringOnce () {
		Open ("game", "LevelCurrent=9");
		Do ("hit Spring1 Player", "hit Spring1 Player", "hit Spring2 Player");
		Assert.Equal (3, Pc.counter_Tramp);
		Assert.Equal (2, Pc.counter_DifTramp);
		Assert.Equal (1500, Player.GetComponent<Rigidbody> ().force.y);
		// Four frames in, the platform stands at 1.5 with the coil stretched to 3 along z; twelve
		// frames more bring the platform down to 0.6.
		Do ("frames 4");
		Assert.Equal (1.5f, Get<Transform> ("Platform").localPosition.y);
		Assert.Equal (3, Get<Transform> ("Coil").localScale.z);
		Do ("frames 12");
		Assert.Equal (0.6f, Get<Transform> ("Platform").localPosition.y);
		// With the player moved down to y -1, a hit on Spring3 no longer counts.
		Player.position = new Vector3 (0, -1, 0);
		Do ("hit Spring3 Player");
		Assert.Equal (3, Pc.counter_Tramp);
	}

	[Fact]
	public void WaterLosesTheGame () {
		Open ("game", "LevelCurrent=2");
		Do ("enter Water Player");
		Assert.Equal (GameManager.GameState.Lose, Gm.gameState);
		Assert.True (Gm.screenLose.activeSelf);
	}

	/// <summary>
	/// Two butted people meet level 1's target; the win raises coins from 20 to 220, stores 3 stars
	/// under lvl1 and records level 1 as ended.
	/// </summary>
	[Fact]
	public void ButtingTwoPeopleWinsLevelOne () {
		Open ("game", "LevelCurrent=1", "coins=20");
		Do ("click GameManager ChangeState Play", "click GameManager PlayerAttack", "enter HeadHitbox Man", "enter HeadHitbox Man", "frames 1");
		Assert.Equal (GameManager.GameState.Win, Gm.gameState);
		Assert.True (Gm.screenWin.activeSelf);
		Assert.False (Exists ("GameMenu"));
		Assert.Equal (220, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (3, PlayerPrefs.GetInt ("lvl1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelEnded"));
	}

	/// <summary>
	/// One hit short of the count the game is still in Play after a frame; the last hit wins, for
	/// example the 15th streetlight on level 2, and LevelEnded becomes that level.
	/// </summary>
	[Theory]
	[InlineData (2, "Streetlight", 15)]
	[InlineData (6, "Hydrant", 15)]
	[InlineData (8, "Trash", 20)]
	public void BreakingTheTargetWinsTheLevel (int level, string target, int count) {
		Open ("game", "LevelCurrent=" + level);
		Do ("click GameManager PlayerAttack");
		for (int i = 1; i < count; i++) Do ("enter HeadHitbox " + target);
		Do ("frames 1");
		Assert.Equal (GameManager.GameState.Play, Gm.gameState);
		Do ("enter HeadHitbox " + target, "frames 1");
		Assert.Equal (GameManager.GameState.Win, Gm.gameState);
		Assert.Equal (level, PlayerPrefs.GetInt ("LevelEnded"));
	}

	/// <summary>
	/// A win on a level below LevelEnded does not lower it, and the 3 stars level 1 earns do not
	/// replace the stored 4.
	/// </summary>
	[Fact]
	public void AReplayedLevelKeepsLevelEndedAndStoredStars () {
		Open ("game", "LevelCurrent=1", "LevelEnded=5", "lvl1=4");
		Do ("click GameManager ChangeState Play", "click GameManager PlayerAttack", "enter HeadHitbox Man", "enter HeadHitbox Man", "frames 1");
		Assert.Equal (GameManager.GameState.Win, Gm.gameState);
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelEnded"));
		Assert.Equal (4, PlayerPrefs.GetInt ("lvl1"));
	}

	/// <summary>
	/// Level 11 is survival: two butted people, level 1's target, do not end it.
	/// </summary>
	[Fact]
	public void SurvivalHasNoTarget () {
		Open ("game", "LevelCurrent=11");
		Do ("click GameManager PlayerAttack", "enter HeadHitbox Man", "enter HeadHitbox Man", "frames 1");
		Assert.Equal (GameManager.GameState.Play, Gm.gameState);
		Assert.Equal ("YOU MUST SURVIVE!", TextOf ("Mission"));
	}

	/// <summary>
	/// LevelNext goes from level 2 to level 3's trampoline mission, and a restart from Pause stays
	/// on level 3 with the time scale back at 1.
	/// </summary>
	[Fact]
	public void AfterTheGameThePlayerGoesOnOrBack () {
		Open ("game", "LevelCurrent=2");
		Do ("click GameManager LevelNext", "frames 1");
		Assert.Equal ("JUMP 3 TIMES ON THE TRAMPOLINE", TextOf ("MissionTitle"));
		Do ("click GameManager ChangeState Pause", "click GameManager LevelRestart", "frames 1");
		Assert.Equal (3, Gm.playerInfo.LevelCurrent);
		Assert.Equal (1, Time.timeScale);
		// LoadMenulLevel brings the level panel to the origin and moves the main panel away;
		// LoadMenu does the reverse.
		Do ("click GameManager LoadMenulLevel", "frames 1");
		Assert.Equal (new Vector2 (0, 0), Menu.LevelMenu.anchoredPosition);
		Assert.NotEqual (new Vector2 (0, 0), Menu.MainMenu.anchoredPosition);
		Open ("game");
		Do ("click GameManager LoadMenu", "frames 1");
		Assert.Equal (new Vector2 (0, 0), Menu.MainMenu.anchoredPosition);
		Assert.NotEqual (new Vector2 (0, 0), Menu.LevelMenu.anchoredPosition);
		Open ("game");
		// From the lose screen, LoadUpgrades opens window wind1 and LoadLvls window wind2.
		Do ("enter Water Player", "click ScreenLose LoadUpgrades", "frames 1");
		Assert.True (Exists ("wind1"));
		Open ("game");
		Do ("enter Water Player", "click ScreenLose LoadLvls", "frames 1");
		Assert.True (Exists ("wind2"));
		Open ("game");
		// OpenGameURL only prints the link it was given.
		Assert.Contains ("Opening https://example.com/game", Printed ("click GameManager OpenGameURL https://example.com/game"));
	}

	/// <summary>
	/// Health, energy and food saved as 10 are stored as 40, 40 and 25 when the level restarts.
	/// </summary>
	[Fact]
	public void SavingRaisesHealthEnergyAndFoodToTheirFloors () {
		Open ("game", "LevelCurrent=2", "PHEALTH=10", "PENERGY=10", "PFOOD=10");
		Do ("click GameManager LevelRestart");
		Assert.Equal (new[] { 40, 40, 25 }, new[] { PlayerPrefs.GetInt ("PHEALTH"), PlayerPrefs.GetInt ("PENERGY"), PlayerPrefs.GetInt ("PFOOD") });
	}
}
