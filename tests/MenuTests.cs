// The menu jobs, each driven through the start program's commands on the "home" scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the app afresh through App.Start, so statics and saved keys from other tests do
/// not carry over, and then drives the menu with the same tap, wait and back commands a player's
/// input would produce.
/// </summary>
public class MenuTests {
	// The text the screen shows for that name, or null.
	static string Shown(string name) {
		foreach (string line in Host.Screenshot().Split('\n'))
			if (line.StartsWith(name + ": ")) return line.Substring(name.Length + 2);
		return null;
	}

	static bool Showing(string name) => Host.Element(name) != null;
	static MusicPlayer Player => GameObject.Find("musicplayer").GetComponent<MusicPlayer>();

	/// <summary>
	/// Sums components of type T over every object the engine holds, so a duplicate on a second
	/// object is counted and shows up as 2.
	/// </summary>
	static int Count<T>() where T : Component {
		int n = 0;
		foreach (GameObject g in Engine.Objects()) n += g.GetComponents<T>().Length;
		return n;
	}

	[Fact]
	public void LoadingReachesHomeWithOneGameControllerAndBillingManager() {
		App.Start();
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(1, Count<GameController>());
		Assert.Equal(1, Count<BillingManager>());
		Assert.NotNull(GameObject.Find("BillingManager"));
		App.NoErrors();
		// The round trip to a park and back checks that returning to home does not add a second
		// GameController or BillingManager.
		Global.LoadLevel("unity02");
		App.Do("wait 0.5");
		Global.LoadLevel("home");
		App.Do("wait 0.5");
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(1, Count<GameController>());
		Assert.Equal(1, Count<BillingManager>());
	}

	[Fact]
	public void StartRestoresSavedProgressAndGems() {
		// One save path is shared by both starts: the first start writes progress into it and the
		// second reads it back.
		string save = App.NewSave();
		App.Start(save);
		Global.addGold(7);
		// Gold is kept as the platform's gem count, so the activity's getGem must already report
		// the 7 just added.
		Assert.Equal(7, Activity.current.Call<int>("getGem"));
		for (int m = 1; m <= 3; m++) PlayerPrefs.SetInt("mission_1_" + m, 1);
		PlayerPrefs.SetInt("mission_done", 40);
		// Bits 0, 1 and 4 are set, so hasPark(4) holds after the restart; skate_gotten likewise
		// sets bit 3 for hasSkate(3).
		PlayerPrefs.SetInt("park_gotten", 3 | 1 << 4);
		PlayerPrefs.SetInt("skate_gotten", 1 | 1 << 3);
		PlayerPrefs.SetInt("title_gotten", 1 << 1);
		PlayerPrefs.SetInt("music_setting", 0);
		// Already here today: no daily gold.
		PlayerPrefs.SetInt("day", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("days", 1);
		PlayerPrefs.Save();

		App.Start(save);
		App.Do("wait 1");
		// Gold 7 shows as "700", a hundredfold display; 40 missions done gives level 2 with
		// "40/54" toward the next.
		Assert.Equal(1, UIGlobal.page);
		Assert.Equal(7, Global.gold);
		Assert.Equal("700", Shown("gold_text"));
		Assert.Equal("Lv.2", Shown("levelmark_text"));
		Assert.Equal("40/54", Shown("exp_text"));
		// Three mission_1_m keys set to 1 count as three missions passed in park 1.
		Assert.Equal(3, Global.missions_passed[1]);
		Assert.True(Global.hasPark(4) && Global.hasSkate(3));
		Assert.True(Showing("achievequan"));
		Assert.True(page_controller.instance.mfxicon.guiTexture.enabled);
		Assert.False(Player.source_menu.isPlaying);
		App.NoErrors();

		// Above level 5 there is no experience text; the home page shows the rest.
		App.Start(App.Saved(0, ("mission_done", 170), ("day", DateTime.Now.DayOfYear), ("days", 1), ("course", 0)));
		App.Do("wait 1");
		Assert.Equal("Lv.6", Shown("levelmark_text"));
		Assert.Equal("Legend", Shown("levelname_text"));
		App.NoErrors();
	}

	[Fact]
	public void DailyGoldOnALaterStart() {
		string save = App.NewSave();
		App.Start(save);
		// A save with no stored day makes no server-time request on the first start.
		Assert.DoesNotContain("_internalGetServeTime", Activity.current.calls);
		// A server day that comes only after a visit to help, which destroyed the popup, leaves the home page up.
		App.Do("wait 1", "tap help", "wait 0.3", "back", "wait 1");
		// The server's answer arrives by message, as from the platform, after the popup it would
		// have updated is gone.
		Engine.SendMessage("GameController", "onServerTimeRecived", DateTime.Now.DayOfYear.ToString());
		App.Do("wait 1");
		Assert.Equal(1, Global.days);
		Assert.Equal(1, UIGlobal.page);
		App.NoErrors();
		App.Start(save);
		App.Do("wait 1");
		// This start asks the server for the day, and the daily page (7) comes up with the coin
		// offer.
		Assert.Contains("_internalGetServeTime", Activity.current.calls);
		Assert.Equal(1, Global.days);
		Assert.True(DTGlobal.hasDT);
		Assert.Equal(7, UIGlobal.page);
		Assert.Equal("Scoin 100", Shown("scoin_text"));

		// The first tap on daybg opens the reward and the second takes it: one gold, then the
		// discount page (14) with its 48-hour countdown just begun.
		App.Do("tap daybg", "wait 0.5", "tap daybg", "wait 2");
		Assert.Equal(1, Global.gold);
		Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("day"));
		Assert.Equal(1, PlayerPrefs.GetInt("days"));
		Assert.Equal(14, UIGlobal.page);
		Assert.StartsWith("47:59:5", Shown("timeLeft"));
		App.NoErrors();
	}

	[Fact]
	public void ChooseABoard() {
		// Bits 0, 3 and 5 mark three owned boards; the board list still counts all 19.
		App.Start(App.Saved(0, ("skate_gotten", 1 | 1 << 3 | 1 << 5)));
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3");
		Assert.Equal(3, UIGlobal.page);
		App.Do("tap changepark", "wait 0.3");
		Assert.Equal(2, UIGlobal.page);
		Assert.Equal("1/19", Shown("skateno_text"));
		App.Do("tap arrowR", "wait 0.2");
		Assert.Equal("2/19", Shown("skateno_text"));
		Assert.Equal("1500", Shown("skateprice_text"));
		// From board 2, two left presses wrap past the first board to the 19th, whose model s18 is
		// spawned.
		App.Do("tap arrowL", "tap arrowL", "wait 0.2");
		Assert.Equal("19/19", Shown("skateno_text"));
		Assert.Equal("19000", Shown("skateprice_text"));
		Assert.NotNull(GameObject.Find("s18(Clone)"));

		App.Do("tap toshop", "wait 0.2");
		// The shop's own view lists only owned boards; it opens on the last one, bit 5, as 3 of 3,
		// and a right press wraps to board 0.
		Assert.Equal(5, UIGlobal.skate_no);
		Assert.Equal("3/3", Shown("skateno_text"));
		Assert.True(Showing("gobg"));
		App.Do("tap arrowR", "wait 0.2");
		Assert.Equal(0, UIGlobal.skate_no);
		Assert.Equal("1/3", Shown("skateno_text"));
		App.NoErrors();
	}

	[Fact]
	public void BuyABoard() {
		App.Start(App.Saved(20));
		// Two right presses go from board 1 to board 3, priced 4000, which is more than 20 gold
		// (shown as 2000).
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3", "tap changepark", "wait 0.3", "tap arrowR", "tap arrowR", "wait 0.2");
		Assert.Equal("4000", Shown("skateprice_text"));
		App.Do("tap buyboard", "wait 0.3");
		// Too little gold sends the player to the coin shop (page 8) and takes nothing.
		Assert.Equal(8, UIGlobal.page);
		Assert.Equal(20, Global.gold);

		App.Do("back", "wait 0.3", "tap arrowL", "wait 0.2", "tap buyboard", "wait 0.3");
		Assert.Equal(2, UIGlobal.page);
		// Board 2 costs 1500, i.e. 15 gold: 20 − 15 leaves 5, and bit 1 is added to the owned
		// bits.
		Assert.Equal(5, Global.gold);
		Assert.Equal(1 | 1 << 1, PlayerPrefs.GetInt("skate_gotten"));
		Assert.True(Showing("gobg"));
		Assert.False(Showing("buyboard"));
		App.NoErrors();
	}

	[Fact]
	public void ChooseAndBuyAPark() {
		List<(string, int)> missions = new List<(string, int)>();
		// Fifteen missions done in park 1 open park 2 at start-up and save it as bit 2 in
		// park_gotten.
		for (int m = 1; m <= 15; m++) missions.Add(("mission_1_" + m, 1));
		App.Start(App.Saved(50, missions.ToArray()));
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3");
		Assert.Equal("PARK 1", Shown("parkname1"));
		Assert.True(Global.hasPark(2));
		Assert.Equal(3 | 1 << 2, PlayerPrefs.GetInt("park_gotten"));

		// nextpark slides the models: the chosen park's plays its topbot clip and the others take their places.
		Vector3 second = GameObject.Find("park2").transform.position;
		App.Do("tap nextpark");
		Assert.True(GameObject.Find("park1").animation.isPlaying);
		Assert.NotEqual(second, GameObject.Find("park2").transform.position);
		// Two presses left from park 1 wrap round to park 8.
		App.Do("tap lastpark", "wait 0.2", "tap lastpark", "wait 0.2");
		Assert.Equal("PARK 8", Shown("parkname8"));
		Assert.Null(Shown("parkname1"));
		Assert.Equal("20000", Shown("parkprice_text"));
		App.Do("tap nextpark", "tap nextpark", "wait 0.2");
		Assert.Equal("PARK 2", Shown("parkname2"));
		Assert.True(Showing("toselectboard"));
		App.Do("tap nextpark", "wait 0.2");
		// Park 3 is locked by missions and has no buy button; park 4, one further, can be bought:
		// 5000 takes all 50 gold.
		Assert.Equal("PASS 20 MISSIONS IN PARK 2 TO OPEN", Shown("locktext3"));
		Assert.False(Showing("buypark"));
		App.Do("tap nextpark", "wait 0.2");
		Assert.Equal("5000", Shown("parkprice_text"));

		App.Do("tap buypark", "wait 0.2");
		Assert.Equal(0, Global.gold);
		Assert.True(Global.hasPark(4));
		Assert.True(Showing("toselectboard"));
		Assert.False(Showing("buypark"));
		App.NoErrors();
	}

	[Fact]
	public void GoSkatingLoadsTheParkWithTheChosenBoardAndTheNextStartRemembersThem() {
		string save = App.Saved(0, ("course", 0), ("park_gotten", 3 | 1 << 4), ("skate_gotten", 1 | 1 << 16));
		App.Start(save);
		// Three nextpark presses go from park 1 to park 4, which bit 4 owns; three left presses go
		// from board 1 through 19 and 18 to board 17, index 16, owned by bit 16.
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3", "tap nextpark", "tap nextpark", "tap nextpark",
			"tap changepark", "wait 0.3", "tap arrowL", "tap arrowL", "tap arrowL", "wait 0.2", "tap gobg");
		Assert.Equal(Player.qt_stage_go, Player.button.clip);
		Assert.True(Player.button.isPlaying);
		App.NoErrors();

		List<string> scenes = new List<string> { Application.loadedLevelName };
		// Each scene change is recorded within at most 48 frames, which checks that the loading
		// scene comes between home and the park.
		for (int i = 0; i < 48 && Application.loadedLevelName != "unity04"; i++) {
			Host.Frames(1);
			if (scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { "home", "loading", "unity04" }, scenes);
		Assert.Equal("skate16", BoardManager.skate.renderer.material.mainTexture.name);

		// A new start restores the park and the board, and the board rides as a mountain board.
		App.Start(save);
		// The second start reads back the park and board that go saved.
		Assert.Equal(4, UIGlobal.park_no);
		Assert.Equal(16, UIGlobal.skate_no);
		Global.LoadLevel("unity04");
		App.Do("wait 0.5");
		Assert.Equal(UIGlobal.SKATE_CLASS_MONTAIN, UIGlobal.skate_class);
		App.NoErrors();
	}

	[Fact]
	public void CoinShopBuysOnlyWhatTheStoreApproves() {
		App.Start();
		App.Do("wait 1", "tap scoinbg1", "wait 0.3");
		Assert.Equal(8, UIGlobal.page);
		App.Do("tap coinbg1", "wait 0.3");
		// An unapproved purchase still reaches the store as "buy 0" but adds no gold.
		Assert.Contains("buy 0", Activity.current.calls);
		Assert.Equal(0, Global.gold);

		// Only after the store approves does the purchase pay: 41 gold, shown as 4100, and logged
		// with its price.
		Activity.current.ApproveNextPurchase("realskate02", 41);
		App.Do("tap coinbg2", "wait 0.3");
		Assert.Contains("flurryLog pay paySuccess 4.99", Activity.current.calls);
		Assert.Equal(41, Global.gold);
		Assert.Equal("4100", Shown("gold_text"));
		App.NoErrors();
	}

	[Fact]
	public void DailyTasksShowCountsAndPayFinishedOnes() {
		// dt0 holds an ollie task with 5 of 20 done; the test expects the dt3 task to be paid on
		// goldflash.
		App.Start(App.Saved(0, ("dt3", 3), ("dt0", 2), ("dt0_count", 5)));
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3", "tap todailytask", "wait 0.3");
		Assert.Equal(9, UIGlobal.page);
		string screen = Host.Screenshot();
		Assert.Contains("task_text: Do 10 kickflips / (swimming pool)", screen);
		Assert.Contains("task_text: Do 20 ollies / (5/20)", screen);

		// A payout adds 2 gold, counts as one mission done and marks dt3 as DT_DONE.
		App.Do("tap goldflash", "wait 1.5");
		Assert.Equal(2, Global.gold);
		Assert.Equal(1, PlayerPrefs.GetInt("mission_done"));
		Assert.Equal(DTGlobal.DT_DONE, PlayerPrefs.GetInt("dt3"));
		App.NoErrors();
	}

	[Fact]
	public void AchievementPaysAnEarnedTitleOnce() {
		// One unseen earned title shows a badge of 1; opening the achievement page clears the
		// unseen count.
		App.Start(App.Saved(0, ("title_gotten", 1 << 1), ("achieve_unsee", 1)));
		App.Do("wait 1");
		Assert.Equal("1", Shown("achievenum"));
		App.Do("tap achievement", "wait 0.3");
		Assert.Equal(11, UIGlobal.page);
		Assert.Equal(0, PlayerPrefs.GetInt("achieve_unsee"));

		// The second tap on achieve pays nothing more: gold stays at 50 and titleRewards keeps bit
		// 1.
		App.Do("tap achieve", "wait 1.5", "tap achieve", "wait 1.5");
		Assert.Equal(50, Global.gold);
		Assert.Equal(1 << 1, PlayerPrefs.GetInt("titleRewards"));
		App.Do("back", "wait 1");
		Assert.Equal("0", Shown("achievenum"));
		App.NoErrors();
	}

	[Fact]
	public void MusicButtonCyclesSoundSettings() {
		App.Start();
		// The button cycles through three states: the first press turns music off, the second
		// turns effects off too, and the third turns both back on.
		App.Do("wait 1", "tap music", "wait 0.5");
		Assert.False(Player.source_menu.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music_setting"));
		Assert.Equal(1, PlayerPrefs.GetInt("mfx_setting"));

		App.Do("tap music", "wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("mfx_setting"));
		Assert.True(page_controller.instance.qut.guiTexture.enabled);
		App.Do("tap music");
		// The press itself made no click while effects were off.
		Assert.False(Player.button.isPlaying);
		Assert.True(Player.source_menu.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("music_setting"));
		Assert.Equal(1, PlayerPrefs.GetInt("mfx_setting"));
		App.NoErrors();
	}

	[Fact]
	public void DiscountBundleNeeds80Coins() {
		// startTime is set to the present, in seconds counted from the date the code parses, so
		// the offer's countdown is full.
		int now = (int)(DateTime.Now - DateTime.Parse("2015-4-24")).TotalSeconds;
		App.Start(App.Saved(79, ("startTime", now)));
		App.Do("wait 1", "tap so", "wait 0.3");
		Assert.Equal(14, UIGlobal.page);
		Assert.StartsWith("47:59:", Shown("timeLeft"));
		// 79 coins are too few: the tap opens the coin shop and keeps the gold.
		App.Do("tap buy", "wait 0.3");
		Assert.Equal(8, UIGlobal.page);
		Assert.Equal(79, Global.gold);

		// With exactly 80, the bundle takes all of it and grants park 4 and boards 4 and 8; the
		// stored "buy" key hides the offer button.
		Global.addGold(1);
		App.Do("back", "wait 0.3", "tap buy", "wait 0.3");
		Assert.Equal(1, UIGlobal.page);
		Assert.Equal(0, Global.gold);
		Assert.True(Global.hasPark(4) && Global.hasSkate(4) && Global.hasSkate(8));
		Assert.True(PlayerPrefs.HasKey("buy"));
		App.Do("wait 1");
		Assert.False(Showing("so"));
		App.NoErrors();
	}

	[Fact]
	public void HelpStepsThroughTeachPagesAndTeam() {
		App.Start();
		App.Do("wait 1", "tap help", "wait 0.3");
		Assert.Equal(12, UIGlobal.page);
		Assert.NotNull(GameObject.Find("teach1(Clone)"));
		Assert.False(Showing("lastteach"));
		// Six presses step from teach page 1 to 7, and only one teach page exists at a time; the
		// end buttons hide at each end.
		for (int i = 0; i < 6; i++) App.Do("tap nextteach", "wait 0.1");
		Assert.NotNull(GameObject.Find("teach7(Clone)"));
		Assert.Null(GameObject.Find("teach6(Clone)"));
		Assert.False(Showing("nextteach"));
		App.Do("tap lastteach", "wait 0.1");
		Assert.Equal(6, UIGlobal.teach_no);
		Assert.NotNull(GameObject.Find("teach6(Clone)"));
		Assert.Null(GameObject.Find("teach7(Clone)"));
		App.Do("tap toteam", "wait 0.1");
		Assert.Equal(13, UIGlobal.page);
		App.NoErrors();
	}

	[Fact]
	public void RateMoreGamesAndExit() {
		App.Start();
		App.Do("wait 1", "tap rate", "wait 0.3");
		Assert.Contains("internalDirectToMarket", Activity.current.calls);
		// Rating stores −10 under "rate" and leaves the player on page 3.
		Assert.Equal(-10, PlayerPrefs.GetInt("rate"));
		Assert.Equal(3, UIGlobal.page);
		App.Do("back", "wait 1.5", "tap moregames");
		Assert.Contains("internalMoreGames", Activity.current.calls);
		App.Do("back", "wait 0.3");
		// Back from home opens the exit page (10), whose exit button quits the engine.
		Assert.Equal(10, UIGlobal.page);
		App.Do("tap exit");
		Assert.True(Engine.quit);
		App.NoErrors();
	}

	[Fact]
	public void BackKeyWalksThePages() {
		App.Start();
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3", "tap changepark", "wait 0.3");
		Assert.Equal(2, UIGlobal.page);
		// A second press within a second is ignored.
		App.Do("back", "back", "wait 1.1");
		Assert.Equal(3, UIGlobal.page);
		App.Do("back", "wait 1.1");
		Assert.Equal(1, UIGlobal.page);
		App.Do("back", "wait 1.1");
		Assert.Equal(10, UIGlobal.page);
		App.Do("back", "wait 1.1");
		Assert.Equal(1, UIGlobal.page);
		App.NoErrors();
	}
}
