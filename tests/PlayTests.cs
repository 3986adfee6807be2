/*
 * Drives the game with simulated clicks, key presses, taps, drags and timed waits. It then checks
 * HUD texts, textures, board lines, popups and the values stored through DataHandler. The helper
 * methods here build on those inherited from GameTest: they read live components, find the cat by
 * its "Mumma" tag, pull cake cells out of the board listing and leave a level through the pause
 * menu. Where a test needs unlocked levels, items or charges, it writes them to DataHandler before
 * PlayLevel, and a few tests set component fields directly to reach a rule without playing up to
 * it. The action-class tests attach CAction components to bare GameObjects and advance time only
 * by waiting.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Play, the level files, the action classes and the play rules.</summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Looks up a scene object by name and returns its component of type T. GameObject.Find gives
	/// null when no active object has that name, so the GetComponent call then throws.
	/// </summary>
	static T Live<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	static GameObject Mumma() { return GameObject.FindGameObjectWithTag("Mumma"); }

	/// <summary>
	/// Returns the name of the main texture on the object's material, so asserts can tell which
	/// cat, shield or slipper frame is showing.
	/// </summary>
	static string Tex(GameObject g) { return g.renderer.material.mainTexture.name; }

	/// <summary>
	/// Maps each name through Text and keeps the order given, so one array assert can check several
	/// HUD labels at once.
	/// </summary>
	string[] Texts(params string[] names) { return names.Select(Text).ToArray(); }

	/// <summary>
	/// For each board line that holds the word cake, keeps everything after its first two
	/// space-separated words. Split with a count of 3 leaves that remainder whole, so a cell such
	/// as "1 0" comes back intact.
	/// </summary>
	string[] Cakes() { return Board().Where(l => l.Contains(" cake ")).Select(l => l.Split(' ', 3)[2]).ToArray(); }

	/// <summary>
	/// Pads the tag with spaces so it matches only as a whole word: "Bomb" matches " Bomb " but not
	/// "Bomb1(Clone)".
	/// </summary>
	bool OnBoard(string tag) { return Board().Any(l => l.Contains(" " + tag + " ")); }

	/// <summary>Steps right, then left, in turn.</summary>
	void Wander(int steps) { for (int i = 0; i < steps; i++) Keys(i % 2 == 0 ? "RightArrow" : "LeftArrow"); }

	/// <summary>Leaves the level through the pause menu and starts another level of the stage; its help popup is closed.</summary>
	void Switch(int number)
	{
		// "Quite" is the pause menu's button name as it stands; the number picks the level button
		// on the selection page.
		Click("PauseButton", "Quite", number.ToString());
		// Some levels open two help pages, and the second appears only after the first is closed.
		// The loop closes at most two and stops as soon as no Close image is shown.
		for (int page = 0; page < 2 && Image("Close") != null; page++) Click("Close");
	}

	// ---------------------------------------------------------------- play

	[Fact]
	public void StartingALevelShowsHudMusicHelpPopupWideGroundAndBonus()
	{
		// Raises the stage-1 cleared count before play; the level buttons this test opens later go
		// up to 12.
		DataHandler.SetClareLevelStage1(20);
		Click("Play", "PlayButton", "1");
		Assert.Equal("HelpPopup/info1", Image("_text"));
		Click("Close");
		Assert.Equal("HelpPopup/info2", Image("_text"));
		Click("Close", "PauseButton", "Quite", "2");
		// Level 2 starts with its stage-level label, 16 steps, a zero cake score and a zeroed
		// timer.
		Assert.Equal(new[] { "1 - 2", "16", "000", "0 : 0" }, Texts("T_LevelNo", "T_StepRemaining", "T_CakeScore", "T_Time"));
		Assert.Equal(new[] { "music/stage1 playing on" }, Lines("music"));
		Assert.Equal("HelpPopup/info3", Image("_text"));
		Assert.Equal("0 0", Cat());
		Assert.Equal(new[] { "1 0", "1 1", "0 2" }, Cakes());
		Click("Close");
		Assert.False(Shows("HelpPopup"));
		Do("wait 0.3");
		Assert.Equal("0 : 1", Text("T_Time"));
		Assert.Null(Image("BonusLevel"));
		// Level 10 shows the bonus badge and builds a single BackGround object, while level 12
		// builds two.
		Switch(10);
		Assert.Equal("BonusLevel", Image("BonusLevel"));
		Assert.Single(Engine.LiveObjects(), g => g.name.StartsWith("BackGround"));
		Switch(12);
		Assert.Null(Image("BonusLevel"));
		Assert.Equal(2, Engine.LiveObjects().Count(g => g.name.StartsWith("BackGround")));
		// The second pages, also on a second visit of level 1.
		string[] Pages(string level) { Click("PauseButton", "Quite", level); string first = Image("_text"); Click("Close"); return new[] { first, Image("_text") }; }
		// Concat keeps the order: level 11's two pages come first, then level 1's.
		Assert.Equal(new[] { "HelpPopup/info5", "HelpPopup/info6", "HelpPopup/info1", "HelpPopup/info2" }, Pages("11").Concat(Pages("1")));
		Click("Close");
		Assert.False(Shows("HelpPopup"));
		// A cell whose code places nothing leaves the object placed before it as it was.
		ObstacleLoader loader = Live<ObstacleLoader>("ObstcleManager");
		loader.CreateObjectAtindex(0, 5, 6);
		// The last entry in _LevelObjects is taken to be the object the call above has just
		// placed.
		Transform cake = ObstacleLoader._LevelObjects.Last().transform;
		float width = cake.localScale.x;
		loader.CreateObjectAtindex(1, 5, 8);
		Assert.Equal(width, cake.localScale.x);
	}

	[Fact]
	public void TheCatMovesByKeyOrTapThinksOnItsOwnTileIsBlockedByThornsAndTheCameraFollows()
	{
		// Level 7 is opened here after the stage-1 cleared count is set to 11.
		DataHandler.SetClareLevelStage1(11);
		PlayLevel(7);
		// A tap on the cat's own cell does not move it. Instead it switches to the thinking
		// texture and plays the think sound.
		Do("tap 0 0", "wait 0.25");
		Assert.Equal("cat/think1", Tex(Mumma()));
		Assert.Contains("player sound/think0 playing on", Lines("sound"));
		Keys("RightArrow");
		Do("tap 0 2", "wait 0.4");
		Keys("UpArrow");
		Do("tap 2 2", "wait 0.4");
		Assert.Equal(new[] { "2 2", "14" }, new[] { Cat(), Text("T_StepRemaining") });
		// The orange tile holds the thorn with its body between (2,2) and (2,3).
		Keys("RightArrow");
		// The blocked move changes neither the cell nor the step count, so a refused step costs
		// nothing.
		Assert.Equal(new[] { "2 2", "14" }, new[] { Cat(), Text("T_StepRemaining") });
		Switch(11);
		Keys("RightArrow", "RightArrow", "RightArrow");
		// This is checked with no wait: three steps right have not moved the camera.
		Assert.Equal(0f, Camera.main.transform.position.x);
		Keys("RightArrow", "RightArrow");
		Do("wait 0.5");
		// After five steps right the camera sits at 2, and one step back brings it to 1, one world
		// unit per column. The half-second waits let each camera move finish.
		Assert.Equal(2f, Camera.main.transform.position.x);
		Keys("LeftArrow");
		Do("wait 0.5");
		Assert.Equal(1f, Camera.main.transform.position.x);
	}

	[Fact]
	public void CakesScoreAndTheLastClearsTheLevelWithItsRecord()
	{
		PlayLevel(1);
		// Level 1's cakes sit at 0 2 and 0 3, so two steps right eat the first for 1000 points.
		Keys("RightArrow", "RightArrow");
		Assert.Equal("1000", Text("T_CakeScore"));
		Assert.Equal("+1000", Text("ScoreAnimation(Clone)"));
		GameObject score = GameObject.Find("ScoreAnimation(Clone)");
		Vector3 spot = Camera.main.WorldToScreenPoint(Mumma().transform.position);
		// The floating score uses 0–1 screen fractions: its x is the cat's screen x divided by
		// Screen.width. Its y has risen at least 0.1 above the cat, but no higher than 0.85.
		Assert.Equal(spot.x / Screen.width, score.transform.position.x, 3);
		Assert.InRange(score.transform.position.y, spot.y / Screen.height + 0.1f, 0.85f);
		Do("key RightArrow", "wait 0.85");
		// Unity's overloaded == reports a destroyed object as null, which is why this compares
		// with == rather than Assert.Null.
		Assert.True(score == null);
		Assert.Equal("2000", Text("T_CakeScore"));
		// The clear popup is held back after the last cake; it appears only after the further 0.6
		// s wait.
		Assert.False(Shows("LevelClearPopup"));
		Do("wait 0.6");
		Assert.True(Shows("LevelClearPopup"));
		// Score is the cake score plus 100 per unused step plus 300 minus the timer. Here 12 steps
		// less the 3 taken leaves 9, so best = 2000 + 900 + (300 − time).
		int best = 300 - int.Parse(Text("_timeObject")) + 900 + 2000;
		Assert.Equal(new[] { "2", "1 - 1", "3", best.ToString() }, Texts("_cakeNoObject", "_levelNoObject", "_totalStepsObject", "_scoreObject"));
		Assert.All(new[] { "_star1Object", "_star2Object", "_star3Object" }, s => Assert.Equal("LevelClearPopup/star", Image(s)));
		Assert.NotNull(Image("_highScoreObject"));
		// The record stores 3 stars and the score, marks level 2 as the cleared stage-1 level and
		// adds the two cakes to the lifetime total.
		Assert.Equal(new[] { 3, best, 2, 2 }, new[] { DataHandler.GetStarCountOnLevel(1), DataHandler.GetLevelScore(1), DataHandler.GetClearedLevelStage1(), DataHandler.GetTotalEatenCake() });
		Do("wait 0.3", "key R", "wait 0.6");
		Assert.Equal(new[] { "12", "000" }, Texts("T_StepRemaining", "T_CakeScore"));
		// The waits let the timer run before the replay, and the replay's score stays below best.
		// As a result no high-score badge shows, the stored score keeps best, and only the
		// eaten-cake total grows to 4.
		Do("wait 1");
		Keys("RightArrow", "RightArrow", "RightArrow");
		Do("wait 1.5");
		Assert.Null(Image("_highScoreObject"));
		Assert.Equal(new[] { best, 4 }, new[] { DataHandler.GetLevelScore(1), DataHandler.GetTotalEatenCake() });
		Click("Restart");
		Assert.Equal(new[] { "0 2", "0 3" }, Cakes());
		Keys("RightArrow", "RightArrow", "RightArrow");
		Do("wait 1.5");
		Click("Next");
		Assert.Equal("1 - 2", Text("T_LevelNo"));
	}

	[Fact]
	public void RunningOutOfStepsFailsWithItsAnimationTipAndButtons()
	{
		PlayLevel(1);
		// Alternating right and left never reaches the cake at 0 2, so the 12 steps of level 1 run
		// out without scoring.
		Wander(12);
		Assert.True(Shows("LevelFailed"));
		Assert.Equal(new[] { "LevelFailed/outOfSteps", "LevelFailed/tip3" }, new[] { Image("_textTexture"), Image("_tipTextureObject") });
		Do("wait 0.3");
		Assert.StartsWith("LevelFailed/fail", Image("_mumma"));
		Do("wait 0.6");
		Click("Shop");
		Assert.True(Shows("ShopScene"));
		// Coming back from the shop returns to the failure popup, not to the play.
		Click("BackButton");
		Assert.True(Shows("LevelFailed"));
		Do("wait 0.8");
		Click("Repete");
		Assert.Equal(new[] { "0 0", "12" }, new[] { Cat(), Text("T_StepRemaining") });
		Wander(12);
		Do("key R", "wait 0.6");
		Assert.Equal("12", Text("T_StepRemaining"));
		Wander(12);
		Do("wait 1");
		Click("Level");
		Assert.True(Shows("LevelSelectionPage"));
		// Quitting to level selection clears every object from the board.
		Assert.Empty(Board());
	}

	[Fact]
	public void ABombSpendsAChargeElseTheCatDiesAndTheLevelFailsLater()
	{
		PlayLevel(3);
		// Grants one bomb charge on the live PlayerManager instead of buying it.
		Live<PlayerManager>("LevelManager")._bombImunity = 1;
		Keys("RightArrow", "RightArrow");
		Do("wait 1");
		Assert.False(OnBoard("Bomb"));
		// Spending the charge also writes the stored immunity down to 0.
		Assert.Equal(0, DataHandler.GetBombImunity());
		Keys("RightArrow");
		Assert.Equal(new[] { "0 3", "1000" }, new[] { Cat(), Text("T_CakeScore") });
		// After a restart the charge stays spent, so the same two steps now kill the cat.
		Do("key R", "wait 0.4");
		Keys("RightArrow", "RightArrow");
		Assert.Contains("Bomb1(Clone) sound/bomb playing on", Lines("sound"));
		Assert.Equal("cat/die1", Tex(Mumma()));
		// The failure popup waits more than 1.5 s but no more than 2.3 s after the death.
		Do("wait 1.5");
		Assert.False(Shows("LevelFailed"));
		Do("wait 0.8");
		Assert.True(Shows("LevelFailed"));
		Assert.Equal("LevelFailed/died", Image("_textTexture"));
		// Either of two tips is accepted for a death.
		Assert.Contains(Image("_tipTextureObject"), new[] { "LevelFailed/tip1", "LevelFailed/tip2" });
	}

	[Fact]
	public void ThornsTurnAfterEachStepStopOnOrangeAndKillOnContact()
	{
		DataHandler.SetClareLevelStage1(14);
		PlayLevel(7);
		Transform thorn = GameObject.FindGameObjectWithTag("Throt").transform;
		Keys("RightArrow");
		// Angles are compared to one decimal place, since eulerAngles reports z in the 0–360
		// range.
		Assert.Equal(90f, thorn.eulerAngles.z, 1);
		// On the orange tile and for 2 s after, steps don't turn the thorn.
		Keys("RightArrow");
		Do("wait 1.1");
		Keys("UpArrow", "DownArrow");
		Assert.Equal(90f, thorn.eulerAngles.z, 1);
		// Only after the 2 s freeze does a step turn the thorn again.
		Do("wait 2");
		Keys("UpArrow");
		Assert.Equal(0f, thorn.eulerAngles.z, 1);
		Keys("RightArrow");
		Assert.Contains("obs sound/thornKill playing on", Lines("sound"));
		Do("wait 2.4");
		Assert.True(Shows("LevelFailed"));
		Do("wait 1");
		Click("Level", "14");
		// Level 14's red thorn reads 270 after one step, where the plain thorn read 90.
		Transform red = GameObject.FindGameObjectWithTag("RedThrot").transform;
		Keys("RightArrow");
		Assert.Equal(270f, red.eulerAngles.z, 1);
		Keys("LeftArrow", "RightArrow", "RightArrow", "UpArrow");
		Do("wait 2.4");
		Assert.True(Shows("LevelFailed"));
	}

	[Fact]
	public void SinkingTileKillsAndFallingTileFallsOnceLeft()
	{
		DataHandler.SetClareLevelStage1(6);
		PlayLevel(4);
		Keys("UpArrow", "RightArrow");
		// Stepping onto the sinking tile plays its sound, and the failure popup follows within 2.4
		// s.
		Assert.Contains("SinkingTile(Clone) sound/sinking playing on", Lines("sound"));
		Do("wait 2.4");
		Assert.True(Shows("LevelFailed"));
		Do("wait 1");
		Click("Level", "6");
		Keys("RightArrow", "UpArrow");
		Assert.True(OnBoard("FallingTile"));
		Keys("RightArrow");
		Do("wait 1");
		// The falling tile is gone a second after the cat leaves it. The step back left then
		// leaves the cat at 1 2.
		Assert.False(OnBoard("FallingTile"));
		Keys("LeftArrow");
		Assert.Equal(new[] { "1 2", "11" }, new[] { Cat(), Text("T_StepRemaining") });
	}

	[Fact]
	public void BlueGreenTileBlastsTheBombsAndInterpolesCarryTheCat()
	{
		DataHandler.SetClareLevelStage1(9);
		PlayLevel(8);
		Keys("UpArrow", "RightArrow");
		Do("wait 1");
		// Standing on the blue-green tile removes every bomb from the board, with no charge
		// involved.
		Assert.False(OnBoard("Bomb"));
		Keys("DownArrow", "RightArrow", "RightArrow");
		Do("wait 2.5");
		Assert.Equal(new[] { "0 3", "1000" }, new[] { Cat(), Text("T_CakeScore") });
		Switch(9);
		Transform pole = GameObject.FindGameObjectWithTag("InterpoleTile1").transform;
		Do("key RightArrow", "wait 0.3");
		// 0.3 s after the key the cat is still on 0 1 while the pole turns. 0.4 s later it has
		// been carried to 3 1.
		Assert.Equal("0 1", Cat());
		Assert.NotEqual(0f, pole.eulerAngles.z);
		Do("wait 0.4");
		Assert.Equal(new[] { "3 1", "14" }, new[] { Cat(), Text("T_StepRemaining") });
		Keys("RightArrow");
		Assert.Equal(new[] { "3 2", "1000" }, new[] { Cat(), Text("T_CakeScore") });
	}

	[Fact]
	public void PauseFreezesThePlayAndResumesRestartsQuitsOrOpensOptionAndTips()
	{
		PlayLevel(2);
		Keys("UpArrow");
		Click("PauseButton");
		Assert.True(Shows("GamePouseScreen"));
		// While paused, key presses are ignored and the cat stays on 1 0.
		Keys("RightArrow");
		Assert.Equal("1 0", Cat());
		Click("Play");
		// Captures the HUD right after resuming; it is checked at the end against 15 steps and
		// 1000 points.
		string[] resumed = Texts("T_StepRemaining", "T_CakeScore");
		Keys("RightArrow");
		Assert.Equal("1 1", Cat());
		Do("key Escape", "wait 0.6");
		Assert.True(Shows("GamePouseScreen"));
		// Return resumes from the pause screen just as Escape opened it.
		Do("key Return", "wait 0.6");
		Keys("DownArrow");
		Assert.Equal("0 1", Cat());
		Do("key Escape", "wait 0.6");
		Click("Option");
		Assert.True(Shows("Option"));
		Click("Back", "Help");
		Assert.Equal("TipsAndTricks/page1", Image("_playIstructionText"));
		Click("NextButton");
		Assert.Equal("TipsAndTricks/page2", Image("_playIstructionText"));
		// Leaving the tips and choosing Restart resets cell, steps and cake score together.
		Click("PreviousButton", "CloseButton", "Restart");
		Assert.Equal(new[] { "0 0", "16", "000" }, new[] { Cat(), Text("T_StepRemaining"), Text("T_CakeScore") });
		Keys("UpArrow");
		Do("key Escape", "wait 0.6", "key R", "wait 0.6");
		Assert.Equal(new[] { "0 0", "16" }, new[] { Cat(), Text("T_StepRemaining") });
		Do("key Escape", "wait 0.6");
		Click("Quite");
		Assert.True(Shows("LevelSelectionPage"));
		Assert.Empty(Board());
		Assert.Equal(new[] { "15", "1000" }, resumed);
	}

	[Fact]
	public void HudRestartsAndItsShopReturnsToThePlay()
	{
		PlayLevel(2);
		Keys("UpArrow");
		Click("RestartButton");
		Assert.Equal(new[] { "0 0", "16", "000" }, new[] { Cat(), Text("T_StepRemaining"), Text("T_CakeScore") });
		Keys("UpArrow");
		Do("key R", "wait 0.4");
		Assert.Equal(new[] { "0 0", "16" }, new[] { Cat(), Text("T_StepRemaining") });
		Keys("UpArrow");
		Click("ShopButton");
		Assert.True(Shows("ShopScene"));
		// The shop does not block play keys: the cat still moves while the shop is open.
		Keys("RightArrow");
		Assert.Equal("1 0", Cat());
		Click("BackButton");
		Keys("RightArrow");
		Assert.Equal("1 1", Cat());
		Assert.Equal(new[] { "14", "2000" }, Texts("T_StepRemaining", "T_CakeScore"));
	}

	[Fact]
	public void BoughtItemsFillThePowerBarScrollAndApplyToTheCat()
	{
		// Stores two of item 1 and one each of items 2, 6, 9, 10 and 13, six kinds in all.
		foreach (int item in new[] { 1, 2, 6, 9, 10, 13 }) DataHandler.SetShopItemQuntity(item, item == 1 ? 2 : 1);
		PlayLevel(1);
		// Reads the five visible slots of the power bar, top to bottom.
		string[] Bar() { return Enumerable.Range(1, 5).Select(i => Image("ItemButton" + i)).ToArray(); }
		Assert.Equal(new[] { "Items/item1", "Items/item2", "Items/item6", "Items/item9", "Items/item10" }, Bar());
		Assert.Equal(new[] { "2", "PlayAreaGui/ItemCircle1" }, new[] { Text("ItemCount1"), Image("ItemCircle1") });
		// ButtonDown scrolls the bar by one slot, bringing the sixth item, item13, into view.
		Click("ButtonDown");
		Assert.Equal(new[] { "Items/item2", "Items/item6", "Items/item9", "Items/item10", "Items/item13" }, Bar());
		Click("ButtonUp", "ItemButton1");
		Transform cat = Mumma().transform, shield = cat.Find("_shield"), slipper = cat.Find("_shlipre");
		// Item 1 leaves one use, and its count text is then empty. It also puts on the fat-cat
		// costume and shield texture, raises the bomb charge to 2 and sets player type 1.
		Assert.Equal(new[] { "", "costume/fatcat", "cat/costumeShield1" }, new[] { Text("ItemCount1"), Tex(cat.gameObject), Tex(shield.gameObject) });
		Assert.Equal(new[] { 1, 2, 1 }, new[] { DataHandler.GetShopItemQuntity(1), DataHandler.GetBombImunity(), DataHandler.GetPlayerType() });
		Click("ItemButton3");
		// Item 6 had one use, so it drops out and the items below it move up a slot.
		Assert.Equal(new[] { "Items/item1", "Items/item2", "Items/item9", "Items/item10", "Items/item13" }, Bar());
		Assert.Equal(new[] { "cat/shield6", "2" }, new[] { Tex(shield.gameObject), DataHandler.GetAllObstacleImunity().ToString() });
		Assert.False(slipper.gameObject.activeSelf);
		Click("ItemButton3");
		// Slot 3 now holds item 9. It shows the slipper and stores 5 extra steps.
		Assert.Equal(new[] { "True", "cat/slipper9", "5" }, new[] { slipper.gameObject.activeSelf.ToString(), Tex(slipper.gameObject), DataHandler.GetAdditionalSteps().ToString() });
		// Only four item kinds remain, so the fifth slot has no image.
		Assert.Null(Image("ItemButton5"));
	}

	[Fact]
	public void ATrophyPopupShowsTheFirstUnearnedTrophyAndFreezesTheCatUntilClosed()
	{
		DataHandler.SetClearThophieNo(1);
		PlayLevel(1);
		Keys("RightArrow");
		// Called directly so the trophy check runs after a single step.
		Mumma().GetComponent<MummaMovementControler>().CheckTrophies();
		Do("wait 0.6");
		Assert.True(Shows("TrophiesPopup"));
		// With trophy 1 already cleared, the popup shows trophy 2 and marks it as earned.
		Assert.Equal(new[] { "Trophies/trophy2", "Trophies/name2" }, new[] { Image("_trophiesTextureGO"), Image("_trophiesNameObject") });
		Assert.Equal(new[] { 1, 1, 0 }, DataHandler.GetAllTrophiesStatous().Take(3));
		// While the trophy popup is open the cat ignores keys. After Close it moves again.
		Keys("RightArrow");
		Assert.Equal("0 1", Cat());
		Click("CloseButton");
		Assert.True(Shows("PlayAreaGui"));
		Keys("RightArrow");
		Assert.Equal("0 2", Cat());
	}

	// ---------------------------------------------------------------- level files

	[Fact]
	public void EveryLevelLoadsACatAndTheCakesOfItsFile()
	{
		PlayLevel(1);
		var loader = Live<LoadLevelHandler>("LevelManager");
		// Loads each of levels 1 to 80 in turn into the running scene. It counts the cells whose t
		// attribute is 6 in that level's XML and expects exactly that many cakes and one cat on
		// the board.
		for (int n = 1; n <= 80; n++)
		{
			loader.LoadLevelObstacle(n);
			Do("wait 0.1");
			string file = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "XML", "LevelData" + n + ".xml"));
			// The pattern allows spaces around the equals sign of the attribute.
			int cakes = Regex.Matches(file, "t\\s*=\\s*\"6\"").Count;
			Assert.True(Board().Count(l => l.Contains(" Mumma ")) == 1, "level " + n + ": no single cat");
			Assert.True(cakes > 0 && Cakes().Length == cakes, "level " + n + ": " + Cakes().Length + " cakes on the board, " + cakes + " in the file");
		}
	}

	// ---------------------------------------------------------------- action classes

	[Fact]
	public void ASequenceRunsItsActionsInTurnAndASpawnEndsWithItsLongest()
	{
		// Builds the chain: moveA for 0.26 s, then a spawn of the 0.25 s delay and the 0.5 s moveB
		// side by side, then a callback.
		GameObject a = new GameObject("a"), b = new GameObject("b"), holder = new GameObject();
		var moveA = holder.AddComponent<CMoveTo>();
		moveA.actionWith(a, new Vector3(1, 0, 0), 0.26f);
		var moveB = holder.AddComponent<CMoveTo>();
		moveB.actionWith(b, new Vector3(0, 2, 0), 0.5f);
		var delay = holder.AddComponent<CDelayTime>();
		delay.actionWithDuration(0.25f);
		var spawn = holder.AddComponent<CSpawnAction>();
		spawn.actionWithActions(new CAction[] { delay, moveB });
		int calls = 0;
		var call = holder.AddComponent<CCallFunc>();
		call.actionWithCallBack(() => calls++);
		var sequence = holder.AddComponent<CSequence>();
		sequence.actionWithActions(new CAction[] { moveA, spawn, call });
		sequence.runAction();
		Do("wait 0.25");
		// At 0.25 s moveA is just short of its 0.26 s, so a is below 1. The spawn has not begun,
		// so b is still at 0.
		Assert.InRange(a.transform.position.x, 0.9f, 0.99f);
		Assert.Equal(0f, b.transform.position.y);
		// moveA ends 1/150 s into the 16th frame; the spawn gets that time: at 0.75 s moveB is 0.49 s in.
		Do("wait 0.5");
		Assert.Equal(new[] { 1f, 1.96f }, new[] { a.transform.position.x, (float)Math.Round(b.transform.position.y, 3) });
		// The delay has finished but the spawn has not, because it lasts as long as moveB. The
		// callback has not run yet.
		Assert.True(delay.isDone() && !spawn.isDone() && calls == 0);
		Do("wait 0.3");
		Assert.Equal(2f, b.transform.position.y);
		Assert.True(sequence.isDone() && calls == 1);
		Do("wait 0.5");
		// Once the sequence is done, further frames never call the callback again.
		Assert.Equal(1, calls);
	}

	[Fact]
	public void EasedMovesBendTowardsTheirEaseAndEndExactlyOnTheTarget()
	{
		Vector3 end = new Vector3(0.2f, -0.7f, 0.1f);
		// Builds a 0.5 s move from (0.7, 1.1, 0) to end and runs it through the given ease.
		GameObject Run(Func<CMoveTo, CAction> ease)
		{
			GameObject target = new GameObject(), holder = new GameObject();
			target.transform.position = new Vector3(0.7f, 1.1f, 0);
			var move = holder.AddComponent<CMoveTo>();
			move.actionWith(target, end, 0.5f);
			ease(move).runAction();
			return target;
		}
		// The constraint means each ease class used here derives from CEaseNone.
		CAction Ease<T>(CMoveTo m, EaseType type) where T : CEaseNone { var e = m.gameObject.AddComponent<T>(); e.actionWithAction(m, type); return e; }
		GameObject linear = Run(m => Ease<CEaseNone>(m, EaseType.EaseIn));
		GameObject[] eased = { Run(m => Ease<CEaseCubic>(m, EaseType.EaseIn)), Run(m => Ease<CEaseCubic>(m, EaseType.EaseOut)),
			Run(m => Ease<CEaseExponential>(m, EaseType.EaseInOut)), Run(m => Ease<CEaseElastic>(m, EaseType.EaseOut)) };
		Do("wait 0.25");
		// Half-way through, linear x = 0.7 + 0.5 × (0.2 − 0.7) = 0.45.
		Assert.Equal(0.45f, linear.transform.position.x, 3);
		// A cube curve covers 0.5³ = 0.125 of the distance easing in, giving x = 0.6375. Easing
		// out it covers 0.875, giving 0.2625. Both fall inside the ranges checked, which leave
		// room for frame timing.
		Assert.InRange(eased[0].transform.position.x, 0.6f, 0.67f);
		Assert.InRange(eased[1].transform.position.x, 0.23f, 0.3f);
		Do("wait 0.3");
		// Equality is exact, so every ease, elastic included, must land on the target values at
		// the end.
		Assert.All(eased.Append(linear), g => Assert.Equal(new[] { end.x, end.y, end.z }, new[] { g.transform.position.x, g.transform.position.y, g.transform.position.z }));
	}

	// ---------------------------------------------------------------- rules

	[Fact]
	public void LevelEndStarsAndScoreFollowTheStepBandsAndTheBonusLevels()
	{
		PlayLevel(1);
		var play = Live<GamePlayManager>("GamePlay");
		var end = play.GetComponent<OnLevelEnd>();
		var popup = end._levelCleraPopup.GetComponent<LevelCompletePopupManager>();
		// The cake score is fixed at 2000 so only steps, time and level vary across the cases.
		play._cakeScore = 2000;
		// Sets level, steps left and time, builds the clear popup, and reads its star count and
		// score fields directly.
		string End(int level, int left, int time)
		{
			DataHandler.SetCurrentlevel(level);
			play._stepRemaing = left;
			play._time = time;
			end.GenerateLevelCleraPopup();
			return popup._starNo + " " + popup._score;
		}
		int[][] cases = { new[] { 1, 2, 20 }, new[] { 1, 3, 20 }, new[] { 1, 4, 20 }, new[] { 1, 5, 20 }, new[] { 11, 4, 20 }, new[] { 11, 5, 20 },
			new[] { 11, 8, 20 }, new[] { 11, 9, 20 }, new[] { 31, 0, 20 }, new[] { 29, 0, 20 }, new[] { 30, 0, 20 }, new[] { 70, 0, 400 } };
		// Example: level 1, 2 left, time 20 gives 2000 + 200 + 280 = 2480 and one star. On level
		// 1, 3–4 left gives two stars and 5 gives three; on level 11 the bands are 5–8 and 9.
		// Level 30 adds 1000 and three stars. Level 70 at time 400 scores 3000, with nothing for
		// time.
		Assert.Equal(new[] { "1 2480", "2 2580", "2 2680", "3 2780", "1 2680", "2 2780", "2 3080", "3 3180", "3 2280", "1 2280", "3 3280", "3 3000" },
			cases.Select(c => End(c[0], c[1], c[2])));
	}

	[Fact]
	public void LevelTextsStageMusicAndStepLimitsFollowTheLevelNumber()
	{
		PlayLevel(40);
		// Level 40 is shown as stage 2, level 20, with 42 steps.
		Assert.Equal(new[] { "2 - 20", "42" }, Texts("T_LevelNo", "T_StepRemaining"));
		Assert.Equal(new[] { "music/stage2 playing on" }, Lines("music"));
		Switch(1);
		Assert.Equal(new[] { "2 - 1", "16" }, Texts("T_LevelNo", "T_StepRemaining"));
		Click("PauseButton", "Quite", "Back");
		// A rightward drag moves the selection page back to stage 1.
		Do("drag 200 384 900 384", "wait 0.3");
		Click("PlayButton", "20");
		Assert.Equal(new[] { "1 - 20", "41" }, Texts("T_LevelNo", "T_StepRemaining"));
		Assert.Equal(new[] { "music/stage1 playing on" }, Lines("music"));
		var reader = Live<LeveldataReader>("LevelManager");
		// Levels 0 and 81 get 0 as their step limit.
		Assert.Equal(new[] { 16, 29, 29, 38, 0, 0 }, new[] { 10, 11, 30, 31, 0, 81 }.Select(reader.GetMaxSteps));
		Live<OnLevelEnd>("GamePlay").GenerateLevelCleraPopup();
		Do("wait 0.6");
		Assert.Equal("1 - 20", Text("_levelNoObject"));
	}

	[Fact]
	public void ImmunitiesAreSpentMostSpecificFirst()
	{
		PlayLevel(1);
		var pm = Live<PlayerManager>("LevelManager");
		string Hit(Action hit)
		{
			hit();
			// Lists the charges in the order bomb, red thorn, thorn, all-thorn, all-obstacle.
			return string.Join(" ", pm._bombImunity, pm._RedthroatImunity, pm._throatImunity, pm._allTroatImunity, pm._allObstacleImunity);
		}
		void Charge() { pm._bombImunity = pm._RedthroatImunity = pm._throatImunity = pm._allTroatImunity = pm._allObstacleImunity = 1; }
		Charge();
		// A bomb takes its own charge first, then the all-obstacle charge.
		Assert.Equal(new[] { "0 1 1 1 1", "0 1 1 1 0" }, new[] { Hit(pm.PlayerKilledByBomb), Hit(pm.PlayerKilledByBomb) });
		Charge();
		// A thorn spends thorn, then all-thorn, then all-obstacle. A red thorn spends its own kind
		// in the same order.
		Assert.Equal(new[] { "1 1 0 1 1", "1 1 0 0 1", "1 1 0 0 0" }, new[] { Hit(pm.PlayerKilledByThrot), Hit(pm.PlayerKilledByThrot), Hit(pm.PlayerKilledByThrot) });
		Charge();
		Assert.Equal(new[] { "1 0 1 1 1", "1 0 1 0 1", "1 0 1 0 0" }, new[] { Hit(pm.PlayerKilledByRedThrot), Hit(pm.PlayerKilledByRedThrot), Hit(pm.PlayerKilledByRedThrot) });
		// The sinking tile has no charge left to use, so nothing changes and the cat dies,
		// bringing up the failure popup.
		Assert.Equal("1 0 1 0 0", Hit(pm.PlayerKilledBySinkingTile));
		Do("wait 2.7");
		Assert.True(Shows("LevelFailed"));
	}

	[Fact]
	public void StoredExtraStepsAreSpentOneAStepAndUnlimitedOnesNever()
	{
		DataHandler.SetAdditionalSteps(2);
		PlayLevel(1);
		// Eleven steps leave 1 of level 1's 12.
		Wander(11);
		Assert.Equal("1", Text("T_StepRemaining"));
		Wander(1);
		// The first step past the level's own count shows "A 2" and stores 1. The next shows "A 1"
		// and stores 0, and the step after that fails the level.
		Assert.Equal(new[] { "A 2", "1" }, new[] { Text("T_StepRemaining"), DataHandler.GetAdditionalSteps().ToString() });
		Keys("LeftArrow");
		Assert.Equal(new[] { "A 1", "0" }, new[] { Text("T_StepRemaining"), DataHandler.GetAdditionalSteps().ToString() });
		Keys("RightArrow");
		Assert.True(Shows("LevelFailed"));
		DataHandler.SetAdditionalSteps(10000);
		Do("key R", "wait 0.6");
		Wander(14);
		// With 10000 stored, the HUD shows "A - U", the count is never lowered and the play goes
		// on.
		Assert.Equal(new[] { "A - U", "10000" }, new[] { Text("T_StepRemaining"), DataHandler.GetAdditionalSteps().ToString() });
		Assert.True(Shows("PlayAreaGui"));
	}

	[Fact]
	public void BonusLevelsCountAFailureAsAClear()
	{
		DataHandler.UnBlockAllLevel();
		PlayLevel(10);
		Keys("RightArrow", "RightArrow", "RightArrow", "UpArrow", "LeftArrow", "LeftArrow");
		Wander(10);
		Do("wait 1.5");
		// On bonus level 10, running out of steps still shows the clear popup with a third star.
		Assert.True(Shows("LevelClearPopup"));
		Assert.Equal("LevelClearPopup/star", Image("_star3Object"));
		Keys("LeftArrow", "DownArrow");
		// Once the popup is shown, keys no longer move the cat.
		Assert.Equal("1 1", Cat());
		Click("Restart");
		Click("PauseButton", "Quite", "Back");
		// Two leftward drags move the selection page to a later stage before button 10 is pressed.
		Do("drag 900 384 200 384", "wait 0.3", "drag 900 384 200 384", "wait 0.3");
		Click("PlayButton", "10");
		Keys("RightArrow", "UpArrow");
		Do("wait 2.5");
		Assert.True(Shows("LevelClearPopup"));
		Assert.False(Shows("LevelFailed"));
		string at = Cat();
		Keys("UpArrow", "RightArrow", "RightArrow");
		// After that level ends with the clear popup, further keys leave the cat where it was.
		Assert.Equal(at, Cat());
	}
}
