/*
 * Drives the menus end to end through the host that GameTest starts. Each fact clicks, drags,
 * presses keys and waits for a screen to settle, then checks what the host shows: which screen
 * prefabs are open, which images and texts are visible, the music line, the mute flags of the four
 * game audio sources and the values kept by DataHandler. Some facts seed progress through
 * DataHandler first, such as stars, cleared levels or cakes, so the menus open from a known state.
 * Stage pages are turned by horizontal swipes across the middle of the screen. One fact starts
 * fresh hosts on a shared temporary settings file, to show that mute choices outlive a restart.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Swipes along the screen's mid height (384 of 768): a leftward swipe from x 900 to 200 turns
	/// to the next stage page, and the reverse swipe goes back.
	/// </summary>
	const string NextPage = "drag 900 384 200 384", PreviousPage = "drag 200 384 900 384";

	/// <summary>
	/// Compares the whole list of shown screens, in order, so an extra or missing screen fails as
	/// well as a wrong one; each name gets the (Clone) suffix that Screens reports.
	/// </summary>
	void Showing(params string[] screens) { Assert.Equal(screens.Select(s => s + "(Clone)"), Screens()); }

	/// <summary>
	/// The player, level, obstacle and high-score sources, read from the GamePlaySound script on
	/// the object of that name; the mute checks expect all four to follow the sound switch.
	/// </summary>
	static AudioSource[] Sources()
	{
		var s = GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>();
		return new[] { s._player, s._levelPlay, s._obs, s._highScore };
	}

	/// <summary>Spreads the total over levels 1..80, three stars a level.</summary>
	static void SetStars(int total)
	{
		// Worked example, total 35: levels 1 to 11 get 3 each (33 stars), level 12 gets 35 − 33 =
		// 2, and level 13 would get 35 − 36 = −1, which is clamped to 0. A total of 240 or more
		// fills all 80 levels.
		for (int i = 1; i <= 80; i++) DataHandler.SetStarCountOnLevel(i, System.Math.Clamp(total - 3 * (i - 1), 0, 3));
	}

	/// <summary>
	/// Reads the number after the prefix, so "menucat/frame9" gives 9. It throws if no MenuCat
	/// image is shown.
	/// </summary>
	int CatFrame() { return int.Parse(Image("MenuCat").Substring("menucat/frame".Length)); }

	[Fact]
	public void StartShowsTheMenuWithMusicCloudsCatAndCounterAndEscapeQuits()
	{
		Showing("MainMenu");
		Assert.Equal(new[] { "music/menu playing on" }, Lines("music"));
		Assert.Contains("DrawTexture BgBorder", Lines("gui"));
		Assert.Contains(Lines("gui"), l => l.StartsWith("Label fp: "));
		float x = GameObject.Find("Cloud1").transform.position.x;
		Do("wait 0.5");
		// The cloud is expected to drift left by about 0.1 world units in half a second, which is
		// about 0.2 units a second.
		Assert.InRange(x - GameObject.Find("Cloud1").transform.position.x, 0.09f, 0.11f);
		Assert.InRange(CatFrame(), 0, 7);
		// After a tiny drag near the corner and three seconds, the cat's frame is expected in
		// 8..11, no longer in its idle range 0..7.
		Do("drag 10 10 12 10", "wait 3");
		Assert.InRange(CatFrame(), 8, 11);
		Do("key Escape");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void StoryPagesThroughToTheMenuOrSkips()
	{
		Click("Story");
		Assert.Equal("Story/page1", Image("_storyPageObject"));
		Click("NextButton");
		Assert.Equal("Story/page2", Image("_storyPageObject"));
		Click("NextButton");
		Assert.Equal("Story/page3", Image("_storyPageObject"));
		Click("NextButton");
		Showing("MainMenu");
		Click("Story", "SkipButton");
		Showing("MainMenu");
	}

	[Fact]
	public void OptionsMuteAndUnmuteAndLeadToCreditsHelpAndMenu()
	{
		Click("Option", "MusicOff", "SoundOff");
		Assert.Equal(new[] { "music/menu playing muted" }, Lines("music"));
		Assert.All(Sources(), s => Assert.True(s.mute));
		Click("MusicOn", "SoundOn");
		Assert.Equal(new[] { "music/menu playing on" }, Lines("music"));
		Assert.All(Sources(), s => Assert.False(s.mute));
		Click("Creadit");
		Showing("MelvinorGamesPageGUI");
		Click("BackButton", "Help");
		Showing("Help");
		Click("CloseButton", "Back");
		Showing("MainMenu");
	}

	[Fact]
	public void SoundChoicesAreKeptForTheNextStart()
	{
		// The temp file starts empty, so the first host reads no settings and begins like the
		// other tests.
		string path = Path.GetTempFileName();
		try
		{
			GameHost host = GameHost.Start(path);
			// Only Option needs a wait, because MusicOff and SoundOff are on the screen it opens.
			foreach (string c in new[] { "click Option", "wait 0.6", "click MusicOff", "click SoundOff" }) host.Run(c);
			// Each Start on the same path reloads the choices from the file. Sources then reads
			// the objects that the newest host created.
			host = GameHost.Start(path);
			Assert.Contains("music music/menu playing muted\n", host.Look());
			Assert.All(Sources(), s => Assert.True(s.mute));
			foreach (string c in new[] { "click Option", "wait 0.6", "click MusicOn", "click SoundOn" }) host.Run(c);
			host = GameHost.Start(path);
			Assert.Contains("music music/menu playing on\n", host.Look());
			Assert.All(Sources(), s => Assert.False(s.mute));
		}
		finally { File.Delete(path); }
	}

	[Fact]
	public void HelpPagesThroughHowToPlayAndControlsWithTheEndButtonsDisabled()
	{
		Click("Option", "Help", "HowToPlay");
		Assert.Equal(("HowToPlay/page1", "HowToPlay/PreviousButton_disabled"), (Image("_helpImage"), Image("PreviousButton")));
		for (int i = 2; i <= 10; i++) Click("NextButton");
		Assert.Equal(("HowToPlay/page10", "HowToPlay/NextButton_disabled"), (Image("_helpImage"), Image("NextButton")));
		Click("PreviousButton");
		Assert.Equal(("HowToPlay/page9", "HowToPlay/NextButton"), (Image("_helpImage"), Image("NextButton")));
		Click("CloseButton", "Help", "Controles");
		Assert.Equal(("Controles/page1", "Controles/PreviousButton_disabled"), (Image("_helpImage"), Image("PreviousButton")));
		Click("NextButton", "NextButton", "NextButton");
		Assert.Equal(("Controles/page4", "Controles/NextButton_disabled"), (Image("_helpImage"), Image("NextButton")));
		Click("PreviousButton");
		Assert.Equal(("Controles/page3", "Controles/NextButton"), (Image("_helpImage"), Image("NextButton")));
		Click("CloseButton");
		Showing("Option");
	}

	[Fact]
	public void TrophiesGalleryPagesThreeAtATime()
	{
		Click("Trophies");
		Showing("Trophies", "TrophiesListPrefeb");
		Assert.Equal(("Trophies/trophy1", "Trophies/name3", "Trophies/PriviousButton_disabled"), (Image("Trophy1"), Image("TrophyName3"), Image("PriviousButton")));
		Click("NextButton", "NextButton", "NextButton", "NextButton");
		Assert.Equal(("Trophies/trophy13", "Trophies/name15", "Trophies/NextButton_disabled"), (Image("Trophy1"), Image("TrophyName3"), Image("NextButton")));
		Click("PriviousButton");
		Assert.Equal(("Trophies/trophy10", "Trophies/NextButton"), (Image("Trophy1"), Image("NextButton")));
		Click("BackButton");
		Showing("MainMenu");
	}

	[Fact]
	public void ShopPagesOpenTheBuyDialogAndLeave()
	{
		Click("Shop");
		Showing("ShopScene", "CoolTransformationScene");
		Click("NextButton");
		Showing("ShopScene", "Shields");
		Click("NextButton");
		Showing("ShopScene", "AditionalSteps");
		Assert.Equal("ShopScene/NextButton_disabled", Image("NextButton"));
		Click("PreviousButton", "Shield2");
		Showing("ShopScene", "Shields", "ShopItemBuy");
		Assert.Equal(("Shop/item7", "Shop/name7", "85"), (Image("_itemObject"), Image("_itemNameObject"), Text("_itemPriceText")));
		Click("Close", "PreviousButton");
		Showing("ShopScene", "CoolTransformationScene");
		Click("FatCatButton", "Play");
		Showing("MainMenu");
		Click("Shop", "BackButton");
		Showing("MainMenu");
	}

	[Fact]
	public void CakeShopAddsCakesOnlyOnTheStoresAnswer()
	{
		DataHandler.SetTotalEatenCake(10);
		Click("Shop", "ShopButton");
		Showing("ShopCakeScreen");
		Click("Buy1", "Buy2", "Buy3", "Buy4", "Buy5");
		Assert.Equal(10, DataHandler.GetTotalEatenCake());
		DataHandler.XcodeReceiver(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", "");
		Assert.Equal(610, DataHandler.GetTotalEatenCake());
		Click("Back");
		Showing("ShopScene", "CoolTransformationScene");
		Assert.Equal("610", Text("_totalRemainingcake"));
	}

	[Fact]
	public void StageSelectionPagesAndLeads()
	{
		Click("Play");
		Showing("StageSelectionBG", "StageSelection");
		Assert.Equal("StageSelection/Stage1", Image("Stage1"));
		// After a long hold is released, the backdrop no longer follows the pointer.
		Transform backdrop = GameObject.Find("StageBackdrop").transform;
		// Hold the button for half a second, release it, then move the pointer far left. The
		// backdrop must stay where it was at release.
		Input.SetMouse(new Vector3(500, 700, 0), true, false);
		Do("wait 0.5");
		Input.SetMouse(new Vector3(500, 700, 0), false, true);
		Do("wait 0.1");
		float x = backdrop.position.x;
		Input.SetMouse(new Vector3(100, 700, 0), false, false);
		Do("wait 0.1");
		Assert.Equal(x, backdrop.position.x);
		Do(NextPage, "wait 0.3");
		Assert.Equal(("StageSelection/Stage2", null), (Image("Stage2"), Image("Stage1")));
		Do(PreviousPage, "wait 0.3");
		Click("PlayButton");
		Showing("LevelSelectionPage");
		Click("Back");
		Showing("StageSelectionBG", "StageSelection");
		Click("Back");
		Showing("MainMenu");
		Click("Play");
		Do("key Escape", "wait 0.6");
		Showing("MainMenu");
	}

	[Fact]
	public void LevelSelectionShowsClearedLevelsAndStarsAndStartsALevel()
	{
		DataHandler.SetClareLevelStage1(3);
		DataHandler.SetStarCountOnLevel(1, 3);
		DataHandler.SetStarCountOnLevel(2, 1);
		Click("Play", "PlayButton");
		Assert.Equal("LevelSelectionPage/stage1", Image("_stageName"));
		Assert.Equal(new[] { "cleared", "cleared", "cleared", "4" }, new[] { "1", "2", "3", "4" }.Select(b => Image(b).Split('/')[1]));
		string stars = string.Concat(Lines("image").Where(l => l.StartsWith("Star")).Take(9).Select(l => l.EndsWith("/star") ? '*' : '.'));
		Assert.Equal("****.....", stars);
		Click("Back", "PlayButton");
		// Escape on level selection goes back to stage selection. Starting level 3 there records
		// it as the current level.
		Do("key Escape", "wait 0.6");
		Showing("StageSelectionBG", "StageSelection");
		Click("PlayButton", "3");
		Assert.True(Shows("PlayAreaGui"));
		Assert.Equal(3, DataHandler.GetCurrentleve());
	}

	[Fact]
	public void ProgressStoreUnblocksBlocksResetsAndSubmitsEveryScore()
	{
		Kongregate.Submitted.Clear();
		DataHandler.UnBlockAllLevel();
		Assert.Equal(240, DataHandler.GetTotalStarNo());
		Assert.Equal(new[] { 20, 20, 20, 20 }, new[] { DataHandler.GetClearedLevelStage1(), DataHandler.GetClearedLevelStage2(), DataHandler.GetClearedLevelStage3(), DataHandler.GetClearedLevelStage4() });
		DataHandler.SetLevelScore(7, 4200);
		Assert.Equal(new[] { KV("HighScore", 4200), KV("Level", 7) }, Kongregate.Submitted);
		DataHandler.SetTotalEatenCake(500);
		DataHandler.SetShopItemQuntity(14, 2);
		DataHandler.SetBombImunity(1);
		DataHandler.SetAdditionalSteps(5);
		DataHandler.SetCurrentlevel(9);
		Kongregate.Submitted.Clear();
		GameResetScript.ResetAllGameComponent();
		// In order: total stars, level 7 score, stage 1 and stage 4 cleared counts, cakes, item
		// 14, bomb immunity, extra steps and current level. A reset leaves one cleared level per
		// stage and zeroes the rest.
		Assert.Equal(new[] { 0, 0, 1, 1, 0, 0, 0, 0, 0 }, new[] { DataHandler.GetTotalStarNo(), DataHandler.GetLevelScore(7), DataHandler.GetClearedLevelStage1(), DataHandler.GetClearedLevelStage4(),
			DataHandler.GetTotalEatenCake(), DataHandler.GetShopItemQuntity(14), DataHandler.GetBombImunity(), DataHandler.GetAdditionalSteps(), DataHandler.GetCurrentleve() });
		// The reset submits a zero high score for each of the 80 levels, in level order.
		Assert.Equal(Enumerable.Range(1, 80).SelectMany(i => new[] { KV("HighScore", 0), KV("Level", i) }), Kongregate.Submitted);
		Kongregate.Submitted.Clear();
		PlayLevel(1);
		// Three right moves on level 1 are expected to finish it with a score, and that score is
		// submitted once.
		Keys("RightArrow", "RightArrow", "RightArrow");
		Do("wait 1.5");
		Assert.True(DataHandler.GetLevelScore(1) > 0);
		Assert.Equal(new[] { KV("HighScore", DataHandler.GetLevelScore(1)), KV("Level", 1) }, Kongregate.Submitted);
	}

	static KeyValuePair<string, int> KV(string k, int v) { return new KeyValuePair<string, int>(k, v); }

	[Fact]
	public void StagesUnlockAt35And85And135StarsAndTheStageShownIsPlayed()
	{
		int[] need = { 0, 0, 35, 85, 135 };
		foreach (var (stars, open) in new[] { (34, 1), (35, 2), (84, 2), (85, 3), (134, 3), (135, 4) })
		{
			SetStars(stars);
			Click("Play");
			for (int p = 1; p < open; p++) Do(NextPage, "wait 0.3");
			if (open > 1) Assert.Equal("StageSelection/Stage" + open + "Open", Image("Stage" + open));
			if (open < 4)
			{
				Do(NextPage, "wait 0.3");
				Assert.Equal(("StageSelection/Stage" + (open + 1), "" + (need[open + 1] - stars)), (Image("Stage" + (open + 1)), Text("StageText" + (open + 1))));
				Click("PlayButton");
				Showing("StageSelectionBG", "StageSelection");
				Do(PreviousPage, "wait 0.3");
			}
			Click("PlayButton");
			Assert.Equal(open, DataHandler.GetStageNo());
			Assert.Equal("LevelSelectionPage/stage" + open, Image("_stageName"));
			Click("Back", "Back");
		}
	}

	[Fact]
	public void OnlyUnlockedLevelsOfTheStageStart()
	{
		SetStars(35);
		Click("Play");
		Do(NextPage, "wait 0.3");
		Click("PlayButton", "2");
		Showing("LevelSelectionPage");
		Click("1");
		Assert.True(Shows("PlayAreaGui"));
		Assert.Equal(21, DataHandler.GetCurrentleve());
	}

	[Fact]
	public void ShopPricesByItemAndBuysOnlyWhatTheCakesCover()
	{
		DataHandler.SetTotalEatenCake(130);
		Click("Shop");
		int[] prices = { 50, 85, 100, 130, 200, 50, 85, 100, 50, 85, 100, 130, 200 };
		string[] items = "FatCatButton BlackCatButton PirateCatButton NinjaCatButton RoboCatButton Shield1 Shield2 Shield3 Step1 Step2 Step3 Step4 Step5".Split(' ');
		for (int n = 0; n < 13; n++)
		{
			if (n == 5 || n == 8) Click("NextButton");
			Click(items[n]);
			Assert.Equal(("Shop/item" + (n + 1), "" + prices[n]), (Image("_itemObject"), Text("_itemPriceText")));
			Assert.Equal((prices[n] <= 130, prices[n] > 130), (Image("Buy") != null, Image("_NECObject") != null));
			Click("Close");
		}
		Click("Step4", "Buy");
		Assert.Equal((1, 0), (DataHandler.GetShopItemQuntity(12), DataHandler.GetTotalEatenCake()));
		Assert.Equal(("0", "1", null), (Text("_totalCakeText"), Text("_ItemNoText"), Image("Buy")));
		Click("Close");
		Assert.Equal("0", Text("_totalRemainingcake"));
	}

	[Fact]
	public void ClicksAreIgnoredBeforeAScreenSettlesWhileInputIsOffAndOnDisabledButtons()
	{
		// Shop is clicked before the stage screen settles and is ignored. Back clicked only 0.3 s
		// after Option is ignored too, so Option stays shown.
		Do("click Play", "click Shop", "wait 0.6");
		Showing("StageSelectionBG", "StageSelection");
		Do("click Back", "wait 0.6", "click Option", "wait 0.3", "click Back", "wait 0.6");
		Showing("Option");
		// While the buy dialog is open, BlackCatButton and NextButton do nothing: item 1 and the
		// same pages remain.
		Click("Back", "Shop", "FatCatButton", "BlackCatButton", "NextButton");
		Showing("ShopScene", "CoolTransformationScene", "ShopItemBuy");
		Assert.Equal("Shop/item1", Image("_itemObject"));
		Click("Close", "BlackCatButton");
		Assert.Equal("Shop/item2", Image("_itemObject"));
		// A disabled Previous on the first help page does nothing, so one Next reaches page 2.
		Click("Close", "BackButton", "Option", "Help", "HowToPlay", "PreviousButton");
		Assert.Equal("HowToPlay/PreviousButton_disabled", Image("PreviousButton"));
		Click("NextButton");
		Assert.Equal("HowToPlay/page2", Image("_helpImage"));
	}
}
