/*
 * Drives the menu scene through the Play base class: each test opens it with key=value settings
 * such as coins, LevelEnded, lvlBuy and per-level stars, clicks MenuManager methods or runs
 * frames, and checks the level buttons, the two panels, the open window, the coins shown and
 * PlayerPrefs. Which panel is selected is told by which one sits at the origin.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu scene.
public class MenuTests : Play {
	/// <summary>
	/// lvlButton is indexed from 0, so level n is entry n - 1; FindChild looks only at direct
	/// children, by exact name.
	/// </summary>
	static Transform Button (int level, string part) { return Menu.lvlButton [level - 1].transform.FindChild (part); }

	/// <summary>
	/// With LevelEnded 2 the next level, 3, is open but has no stars yet, while level 4 stays
	/// locked with the blocked sprite; the 3 and 1 stars come from lvl1 and lvl2.
	/// </summary>
	[Fact]
	public void MenuOpensWithSavedCoinsStarsAndLocks () {
		Open ("menu", "coins=250", "LevelEnded=2", "lvlBuy=2", "lvl1=3", "lvl2=1");
		Do ("frames 1");
		Assert.Equal ("250", TextOf ("Coins"));
		Assert.Equal ("250", Menu.coinsText2.text);
		Assert.Equal ("3 stars", Button (1, "Image").GetComponent<Image> ().sprite.name);
		Assert.Equal ("1 star", Button (2, "Image").GetComponent<Image> ().sprite.name);
		Assert.Equal ("no stars", Button (3, "Image").GetComponent<Image> ().sprite.name);
		Assert.True (Button (3, "Text").GetComponent<Text> ().enabled);
		Assert.False (Button (4, "Text").GetComponent<Text> ().enabled);
		Assert.Equal ("blocked", Menu.lvlButton [3].GetComponent<Image> ().sprite.name);
		Assert.True (Exists ("wind0"));
		Assert.False (Exists ("wind1"));
		Assert.Equal (new Vector2 (0, 0), Menu.MainMenu.anchoredPosition);
		Assert.NotEqual (new Vector2 (0, 0), Menu.LevelMenu.anchoredPosition);
	}

	[Fact]
	public void MenuOpensOnceOnTheLevelPanelAndOnTheChosenWindow () {
		// menuWind is static, so it is set before Open and picks the window that opens;
		// param_level is cleared to 0 once used.
		MenuManager.menuWind = 2;
		Open ("menu", "param_level=1");
		Assert.Equal (new Vector2 (0, 0), Menu.LevelMenu.anchoredPosition);
		Assert.NotEqual (new Vector2 (0, 0), Menu.MainMenu.anchoredPosition);
		Assert.Equal (0, PlayerPrefs.GetInt ("param_level"));
		Assert.True (Exists ("wind2"));
		Assert.False (Exists ("wind0"));
		Do ("click MenuManager menuSetZero", "click MenuManager SetGameMode 3", "click MenuManager LoadLevel 1");
		Assert.Equal (0, MenuManager.menuWind);
		Assert.Equal (3, PlayerPrefs.GetInt ("GAMEMODE"));
	}

	/// <summary>
	/// Level 1 costs 100 here: 150 coins drop to 50, lvlBuy records 1 and level 2's button becomes
	/// a normal level.
	/// </summary>
	[Fact]
	public void BuyingTheNextLevelSpendsItsPriceAndUnlocksIt () {
		Open ("menu", "coins=150", "LevelEnded=1");
		Do ("click MenuManager bLvl 1", "frames 1");
		Assert.Equal ("50", TextOf ("Coins"));
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lvlBuy"));
		Assert.True (Button (2, "Text").GetComponent<Text> ().enabled);
		Assert.Equal ("level", Menu.lvlButton [1].GetComponent<Image> ().sprite.name);
	}

	/// <summary>
	/// With LevelEnded 1 only level 1 may be bought, for 100 coins; a refused purchase writes no
	/// lvlBuy key at all.
	/// </summary>
	[Theory]
	[InlineData (50, 1)]  // not enough coins
	[InlineData (250, 2)] // out of turn
	[InlineData (250, 0)] // already bought
	public void APurchaseThatIsNotAllowedChangesNothing (int coins, int level) {
		Open ("menu", "coins=" + coins, "LevelEnded=1");
		Do ("click MenuManager bLvl " + level);
		Assert.Equal (coins, Menu.playerInfo.coins);
		Assert.False (PlayerPrefs.HasKey ("lvlBuy"));
	}

	[Fact]
	public void StartingALevelOrSurvivalLoadsTheGame () {
		Open ("menu");
		Do ("click MenuManager LoadLevel 1");
		// The Loading text turns on at the click; the scene changes only on the next frame.
		Assert.True (Get<Text> ("Loading").enabled);
		Do ("frames 1");
		Assert.Equal ("game", Engine.scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelCurrent"));
		Open ("menu");
		Do ("click MenuManager LoadSurvival", "frames 1");
		Assert.Equal (11, PlayerPrefs.GetInt ("LevelCurrent"));
		Assert.Equal ("YOU MUST SURVIVE!", TextOf ("MissionTitle"));
	}

	/// <summary>
	/// LevelMax is changed on the loaded player info after Open, so the settings passed in need not
	/// carry it.
	/// </summary>
	[Theory]
	[InlineData (2, 1, 0, 10)] // not bought
	[InlineData (3, 1, 2, 10)] // more than one past the last finished
	[InlineData (4, 5, 5, 3)]  // above LevelMax
	public void ALevelThatMayNotStartDoesNotLoad (int level, int ended, int bought, int max) {
		Open ("menu", "LevelEnded=" + ended, "lvlBuy=" + bought);
		Menu.playerInfo.LevelMax = max;
		Do ("click MenuManager LoadLevel " + level, "frames 1");
		Assert.Equal ("menu", Engine.scene);
		Assert.False (PlayerPrefs.HasKey ("LevelCurrent"));
	}

	/// <summary>
	/// Each upgrade costs 50 here (500 to 400 for two); one health level fills a tenth of the bar,
	/// and the next game starts with health and energy maxima of 110 while food stays at 100.
	/// </summary>
	[Fact]
	public void UpgradesSpendCoinsAndRaiseTheNextGamesMaxima () {
		Open ("menu", "coins=500");
		Do ("click MenuManager BuyHp", "click MenuManager BuyEn", "frames 1");
		Assert.Equal (400, Menu.playerInfo.coins);
		Assert.Equal (0.1f, Menu.GetComponent<BuyManager> ().hpImage.fillAmount);
		Assert.Equal ("100", Menu.GetComponent<BuyManager> ().hpCount.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("hpLvl"));
		Do ("click MenuManager LoadLevel 1", "frames 1");
		Assert.Equal (110, Pc.healthMax);
		Assert.Equal (110, Pc.energyMax);
		Assert.Equal (100, Pc.foodMax);
	}

	/// <summary>
	/// fdLvl 10 is the top, so BuyFd is refused, and 40 coins are short of the 50 an upgrade costs
	/// above, so BuyHp is refused too.
	/// </summary>
	[Fact]
	public void AnUpgradeStopsAtLevelTenAndNeedsTheCoins () {
		Open ("menu", "coins=40", "fdLvl=10");
		Do ("click MenuManager BuyFd", "click MenuManager BuyHp");
		Assert.Equal (40, Menu.playerInfo.coins);
		Assert.Equal (10, PlayerPrefs.GetInt ("fdLvl"));
		Assert.False (PlayerPrefs.HasKey ("hpLvl"));
	}

	/// <summary>
	/// After 100 frames of MoveUp the box ends at 445, and after 100 frames of Movedown at 265, 180
	/// lower.
	/// </summary>
	[Fact]
	public void TheMusicBoxSlidesBetweenItsBounds () {
		Open ("menu");
		Do ("click Music MoveUp", "frames 100");
		Assert.Equal (445, Get<RectTransform> ("MusicBox").localPosition.y);
		Do ("click Music Movedown", "frames 100");
		Assert.Equal (265, Get<RectTransform> ("MusicBox").localPosition.y);
	}
}
