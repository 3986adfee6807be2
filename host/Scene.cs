/*
 * Creates, by reflection and by name, the object graph the game's scripts are wired to: board
 * prefabs registered under Resources paths, screen prefabs grouped into ScreenManager prefabs, and
 * the live scene objects whose fields point at them. Build clears the static roots and assets
 * collections and then works from the leaves up, so each prefab exists before any field is set to
 * it. Obj registers every parentless object, and Asset flags a root as a prefab; the last two
 * loops of Build read those two collections. Item and Scr read a small spec syntax to lay out GUI
 * items and fill the manager's fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds what the scene and the prefabs held (read off the scripts): scene objects, screen managers and
/// their screens, board prefabs and blank placeholder art named for what it shows. Every root is built
/// inactive, so no Awake runs before its fields are set; prefabs are then made assets and the scene
/// objects are switched on in creation order.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// Private fields are matched as well as public ones, both by Set and by Item's field lookup;
	/// static fields are not.
	/// </summary>
	const BindingFlags Fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	/// <summary>
	/// Costume prefixes. Index i lines up with the i-th entry of Build's move, think and die
	/// field-name arrays, so the order of those lists and this one must agree.
	/// </summary>
	static readonly string[] Cats = { "cat", "fatcat", "blackcat", "piratecat", "ninjacat", "robocat" };
	/// <summary>
	/// Holds every parentless object Obj made during the current Build, in creation order; both
	/// activation loops walk it.
	/// </summary>
	static List<GameObject> roots;
	/// <summary>
	/// The roots that become prefabs. MainScreenManager is taken out again and switched on as a
	/// scene object.
	/// </summary>
	static HashSet<GameObject> assets;

	/// <summary>
	/// A 1×1 blank whose name says what it shows; GameHost.Look prints that name for each image on
	/// screen.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
	/// <summary>
	/// Names run from 'from' for n entries: Texs("cat/shield", 3, 6) gives cat/shield6, cat/shield7
	/// and cat/shield8.
	/// </summary>
	static Texture2D[] Texs(string prefix, int n, int from = 1) { return Enumerable.Range(from, n).Select(i => Tex(prefix + i)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static AudioClip[] Clips(string prefix, int n, int from) { return Enumerable.Range(from, n).Select(i => Clip(prefix + i)).ToArray(); }

	/// <summary>Sets fields by name: arrays are converted to the field's element type, a GameObject given for a component field gives that component.</summary>
	public static void Set(object target, params object[] nameValues)
	{
		// nameValues alternates field name and value. A name with no matching field throws
		// MissingFieldException, so a misspelt field stops Build instead of leaving the field
		// unset.
		for (int i = 0; i < nameValues.Length; i += 2)
		{
			FieldInfo f = target.GetType().GetField((string)nameValues[i], Fields) ?? throw new MissingFieldException(target.GetType().Name, (string)nameValues[i]);
			f.SetValue(target, Convert(nameValues[i + 1], f.FieldType));
		}
	}

	static object Convert(object v, Type t)
	{
		// A GameObject given for a component-typed field is replaced by that object's component of
		// the field's type.
		if (v is GameObject go && typeof(Component).IsAssignableFrom(t)) return go.GetComponent(t);
		// An array already of the field's type passes through. Any other array, such as the
		// object[] Item builds for '[]' fields or a GameObject[] for a component array, is copied
		// into a new array of the element type, and each element is converted the same way.
		if (v is Array a && t.IsArray && !t.IsInstanceOfType(a))
		{
			Array r = Array.CreateInstance(t.GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(Convert(a.GetValue(i), t.GetElementType()), i);
			return r;
		}
		return v;
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] components)
	{
		var go = new GameObject(name);
		// A child keeps its own active flag and is not recorded in roots; it becomes active along
		// with its root.
		if (parent == null) { go.SetActive(false); roots.Add(go); }
		else go.transform.parent = parent.transform;
		// Local to the parent. GUI items under a screen root at 0,0 get these values as viewport
		// coordinates, while items under a stage page are offset by the page's x.
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Asset(GameObject root) { assets.Add(root); return root; }
	/// <summary>
	/// Looks among the root's direct children, by name.
	/// </summary>
	static GameObject Child(GameObject root, string name) { return root.transform.Find(name).gameObject; }

	static GameObject Img(string name, GameObject parent, float x, float y, Texture tex, params Type[] more)
	{
		var go = Obj(name, parent, x, y, new[] { typeof(GUITexture) }.Concat(more).ToArray());
		go.guiTexture.texture = tex;
		return go;
	}

	/// <summary>
	/// A GUI item from "K Name", "K Name>field" or "K Name>field[]" (appended to an array field); a trailing "!"
	/// makes it start inactive. K: B button, T text, t GUIItemText, I image, i GUIItemImage. An item whose name
	/// is a field of the screen's manager is put in that field.
	/// </summary>
	static GameObject Item(GameObject parent, string spec, float x, float y)
	{
		// The kind letter of a spec such as 'B Buy>_buyButton' or 'I ItemCircle1>_circle[]!'.
		char k = spec[0];
		// Strips a trailing '!' and the two-character 'K ' prefix, then splits off the target: 'B
		// Buy>_buyButton' gives p = { Buy, _buyButton }.
		string[] p = spec.TrimEnd('!').Substring(2).Split('>');
		// Art is named after the topmost root, e.g. ShopItemBuy/Buy, so items placed under a stage
		// page still carry the screen's name.
		string art = parent.transform.root.name + "/" + p[0];
		GameObject go;
		// Text kinds get no texture. Only 't' adds GUIItemText, so a 'T' text is a plain label
		// that its manager's Init does not collect.
		if (k == 'T' || k == 't') go = Obj(p[0], parent, x, y, k == 't' ? new[] { typeof(GUIText), typeof(GUIItemText) } : new[] { typeof(GUIText) });
		else go = Img(p[0], parent, x, y, Tex(art), k == 'B' ? new[] { typeof(GUIItemButton) } : k == 'i' ? new[] { typeof(GUIItemImage) } : new Type[0]);
		// A button's normal-state texture is the very texture it starts with, so a release shows
		// the same art; the other three states are separate blanks named with suffixes.
		if (k == 'B')
			Set(go.GetComponent<GUIItemButton>(), "_texNormalState", go.guiTexture.texture, "_texHoverState", Tex(art + "_hover"),
				"_texSelectedState", Tex(art + "_selected"), "_texDisabledState", Tex(art + "_disabled"));
		// Deactivated only after it is built and named, so it still fills its field, and the
		// manager's Init, which includes inactive children, still collects it.
		if (spec.EndsWith("!")) go.SetActive(false);
		// Looked up on the root, so items under a page still fill fields of the screen's manager;
		// a root without a manager fills nothing.
		Component manager = parent.transform.root.GetComponent<GUIItemsManager>();
		// Without '>', the item's own name is tried as the field: 'I _NECObject' fills _NECObject
		// if the manager has that field.
		string field = p.Length > 1 ? p[1] : p[0];
		FieldInfo f = manager == null ? null : manager.GetType().GetField(field.TrimEnd('[', ']'), Fields);
		// For an array field the element type decides whether the item fits; ft is null when there
		// is no such field.
		Type ft = f?.FieldType.IsArray == true ? f.FieldType.GetElementType() : f?.FieldType;
		// Only GameObject or component targets are filled; a null ft is tested as int and so
		// fails. For '[]' the current array is read, the item appended and the result converted
		// back, so spec order is array order. An explicit '>field' that cannot be filled throws,
		// while a bare name with no usable field is left as a plain child.
		if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft ?? typeof(int)))
			f.SetValue(manager, Convert(field.EndsWith("[]") ? ((IEnumerable<object>)f.GetValue(manager) ?? new object[0]).Append(go).ToArray() : go, f.FieldType));
		else if (p.Length > 1) throw new MissingFieldException(manager?.GetType().Name, field);
		return go;
	}

	/// <summary>A screen prefab: root named as the screen, its manager, its items laid out on a grid, manager fields.</summary>
	static GameObject Scr(string name, Type manager, string items, params object[] fields)
	{
		GameObject root = Asset(Obj(name, null, 0, 0, manager));
		// Empty entries are dropped, so an empty list, as for StageSelection, makes a screen with
		// no grid items.
		string[] list = items.Split(", ", StringSplitOptions.RemoveEmptyEntries);
		// Four items per row in viewport units, 0.24 apart across and 0.12 down: k = 5 gives x =
		// 0.14 + 0.24 = 0.38 and y = 0.88 - 0.12 = 0.76.
		for (int k = 0; k < list.Length; k++) Item(root, list[k], 0.14f + k % 4 * 0.24f, 0.88f - k / 4 * 0.12f);
		// Fields are set after the items, so a value given here replaces whatever Item put in the
		// same field.
		Set(root.GetComponent(manager), fields);
		return root;
	}

	static GameObject Manager(string name, params GameObject[] screens)
	{
		GameObject m = Asset(Obj(name, null, 0, 0, typeof(ScreenManager)));
		// Order matters: ScreenManager shows _screens[0] on Start and finds the others by name
		// when LoadScreen is called.
		Set(m.GetComponent<ScreenManager>(), "_screens", screens);
		return m;
	}

	/// <summary>HowToPlay and Controles: paged help with a GUIItemImage.</summary>
	static GameObject HelpPages(string name, Type manager, int pages)
	{
		Texture2D[] tex = Texs(name + "/page", pages);
		// The image is named after its manager field, so it fills _helpImage without a '>'.
		GameObject s = Scr(name, manager, "i _helpImage, B CloseButton, B NextButton>_nextButton, B PreviousButton>_previousButtonl", "_helptexture", tex);
		// Starts on page1, the first entry of _helptexture.
		Child(s, "_helpImage").guiTexture.texture = tex[0];
		return s;
	}

	/// <summary>A board prefab under Resources "Prefs/GameObject/NAME"; solid ones have a Renderer and a box collider.</summary>
	static GameObject Board(string name, string tag, bool solid, string sound, params Type[] scripts)
	{
		// Nonsolid boards (the thorn pivots) get neither a renderer nor a collider; what is seen
		// and hit is their _body child.
		GameObject go = Asset(Obj(name, null, 0, 0, solid ? new[] { typeof(Renderer), typeof(BoxCollider) } : new Type[0]));
		go.tag = tag;
		if (solid) go.renderer.material.mainTexture = Tex("board/" + name);
		if (sound != null) go.AddComponent<AudioSource>().clip = Clip("sound/" + sound);
		foreach (Type t in scripts) go.AddComponent(t);
		// Registered so that Resources.Load with this path returns the prefab; Build later fills
		// ObstacleLoader's fields through the same lookup.
		Resources.Add("Prefs/GameObject/" + name, go);
		return go;
	}

	static GameObject Thorn(string name, string tag, Type script)
	{
		GameObject pivot = Board(name, tag, false, null, script);
		// The body's centre is half a unit along x and its length is one unit, so it reaches
		// outward from the pivot and sweeps around when the pivot turns. It is a fifth as tall.
		GameObject body = Obj("_body", pivot, 0.5f, 0, typeof(Renderer), typeof(BoxCollider));
		// Tagged with the pivot's tag plus 'Body', e.g. ThrotBody.
		body.tag = tag + "Body";
		body.transform.localScale = new Vector3(1, 0.2f, 1);
		body.renderer.material.mainTexture = Tex("board/" + name + "Body");
		Set(pivot.GetComponent(script), "_body", body);
		return pivot;
	}

	/// <summary>Builds everything; returns the music object.</summary>
	public static GameObject Build()
	{
		// Fresh collections on each call, so a Build after Engine.Reset, as GameHost.Start does,
		// sees none of the previous scene's roots.
		roots = new List<GameObject>();
		assets = new HashSet<GameObject>();

		// Board prefabs.
		GameObject holder = Asset(Obj("ActionHolder", null, 0, 0, typeof(TextureAnimation)));
		holder.tag = "ActionHolder";
		GameObject score = Asset(Obj("ScoreAnimation", null, 0, 0, typeof(GUIText), typeof(ScoreObj)));
		score.guiText.text = "+1000";
		Set(score.GetComponent<ScoreObj>(), "_EndPos", new Vector3(0, 0.9f, 0), "_duration", 1f, "_InitialStartDelay", 0f);
		// The 'Mumma' tag also puts this piece first among the board lines of GameHost.Look.
		GameObject cat = Board("mumma1", "Mumma", true, null, typeof(MummaMovementControler), typeof(MummaMove), typeof(playerAnimation), typeof(PlayerShieldSliperHandler));
		Set(cat.GetComponent<MummaMovementControler>(), "_scoreAnimation", score);
		string[] move = { "_movementAnimation", "_movementAnimationFat", "_movementAnimationBlack", "_movementAnimationPirate", "_movementAnimationNonja", "_movementAnimationRobo" };
		string[] think = { "_normalThink", "_fatThink", "_blackThink", "_pirateThink", "_ninjaThink", "_roboThink" };
		string[] die = { "_dieAnimationNormal", "_dieAnimationFatCat", "_dieAnimationBlackCat", "_dieAnimationPirateCat", "_dieAnimationNinjaCat", "_dieAnimationRoboCat" };
		var anim = cat.GetComponent<playerAnimation>();
		Set(anim, "_actionHolder", holder);
		// Four frames per costume, numbered from 0, e.g. fatcat/move0 to fatcat/move3, for each of
		// the six costumes.
		for (int i = 0; i < 6; i++) Set(anim, move[i], Texs(Cats[i] + "/move", 4, 0), think[i], Texs(Cats[i] + "/think", 4, 0), die[i], Texs(Cats[i] + "/die", 4, 0));
		// Shield frames are numbered 6 to 8 and slipper frames 9 to 13, while the five costume
		// shields start at 1. _shield and _shlipre are children with only a Renderer.
		Set(cat.GetComponent<PlayerShieldSliperHandler>(), "_shieldsTexture", Texs("cat/shield", 3, 6), "_sliperTexture", Texs("cat/slipper", 5, 9),
			"_playerShields", Texs("cat/costumeShield", 5), "_shield", Obj("_shield", cat, 0, 0, typeof(Renderer)), "_shlipre", Obj("_shlipre", cat, 0, 0, typeof(Renderer)));
		Set(Board("cake", "cake", true, null, typeof(CackeTextureHandler)).GetComponent<CackeTextureHandler>(), "_cakeTexture", Texs("cake/stage", 4));
		Board("grayGrass1", "GrayGrass", true, null);
		Set(Board("orange1", "OrangeTile", true, "orange", typeof(OrangeTile1Action)).GetComponent<OrangeTile1Action>(), "_animationHolder", holder, "_tileAnimTexture", Texs("orange/press", 2, 0));
		Board("blueGreen", "BlueGreenTile", true, "blueGreen", typeof(BlueGreenTileAction));
		Set(Board("SinkingTile", "SinkingTile", true, "sinking", typeof(SinkingTileAction)).GetComponent<SinkingTileAction>(), "_animationHolder", holder, "_animTexture", Texs("sinking/frame", 4, 0));
		Thorn("rotatingThron", "Throt", typeof(ThrotRotation));
		Thorn("rotatingRedThort", "RedThrot", typeof(RedThrotRotation));
		Set(Board("Bomb1", "Bomb", true, "bomb", typeof(BomBlast)).GetComponent<BomBlast>(), "_actionHolder", holder, "_animationTexture", Texs("bomb/blast", 4, 0), "_tiletexture", Texs("bomb/grass", 4, 0));
		Set(Board("FallingTile", "FallingTile", true, "falling", typeof(FallingTileAction)).GetComponent<FallingTileAction>(), "_actionHoder", holder, "_animationTexture", Texs("falling/frame", 4, 0));
		Board("interpoleTile1", "InterpoleTile1", true, "interpole", typeof(InterPole1TileAction));
		Board("interpoleTile2", "InterpoleTile2", true, "interpole", typeof(InterPoleTile2Action));

		// Screens, leaves first.
		GameObject buy = Scr("ShopItemBuy", typeof(SelectedShopGUIItemManager), "B Close, B Play, B Buy>_buyButton, I _NECObject, I _itemObject, I _itemInfoObject, I _itemNameObject, T _itemPriceText, T _totalCakeText, T _ItemNoText",
			"_itemInfo", Texs("Shop/info", 13), "_itemTexture", Texs("Shop/item", 13), "_itemName", Texs("Shop/name", 13));
		// The same buy screen and its own ScreenManager go to all three shop pages; this array is
		// passed as the name/value list to each Scr.
		object[] buyRefs = { "_itemBuyManager", buy, "_ItemBuyScreenManager", Manager("ShopItemBuyScreenManager", buy) };
		// _SubScreenPrefab is a ScreenManager prefab whose screens are the three shop pages.
		GameObject shop = Scr("ShopScene", typeof(ShopScreenManager), "B BackButton, B ShopButton, B NextButton, B PreviousButton, t _totalRemainingcake", "_SubScreenPrefab", Manager("ShopPagesScreenManager",
			Scr("CoolTransformationScene", typeof(coolTransformGUIItemManager), "B FatCatButton, B BlackCatButton, B PirateCatButton, B NinjaCatButton, B RoboCatButton", buyRefs),
			Scr("Shields", typeof(ShieldGUIItemManager), "B Shield1, B Shield2, B Shield3", buyRefs),
			Scr("AditionalSteps", typeof(AditionalStepsGUIItemManager), "B Step1, B Step2, B Step3, B Step4, B Step5", buyRefs)));
		GameObject cakeShop = Scr("ShopCakeScreen", typeof(ShopCakeItemManager), "B Back, B Buy1, B Buy2, B Buy3, B Buy4, B Buy5");
		GameObject option = Scr("Option", typeof(OptionItemScreenManager), "B Back, B Creadit, B Help, B MusicOn, B MusicOff, B SoundOn, B SoundOff");
		GameObject credits = Scr("MelvinorGamesPageGUI", typeof(MelvinorLogoGUIItemsManager), "I Logo, B BackButton");
		GameObject helpHub = Scr("Help", typeof(MainMenuHelpGuiItemMan), "B HowToPlay, B Controles, B CloseButton");
		GameObject howTo = HelpPages("HowToPlay", typeof(HowToPlayGUIItemManager), 10);
		GameObject controls = HelpPages("Controles", typeof(ControlGUIItemManager), 4);
		Texture2D[] storyPages = Texs("Story/page", 3);
		GameObject story = Scr("Story", typeof(StoryPagemanager), "I _storyPageObject, B NextButton, B SkipButton", "_StoryPageTexture", storyPages);
		// Starts on the first story page.
		Child(story, "_storyPageObject").guiTexture.texture = storyPages[0];
		// '[]' fields fill in order: _trophies gets Trophy1 to Trophy3, and _textureText gets
		// TrophyName1 to TrophyName3.
		GameObject trophyList = Scr("TrophiesListPrefeb", typeof(TrophiesManager), "I Trophy1>_trophies[], I Trophy2>_trophies[], I Trophy3>_trophies[], I TrophyName1>_textureText[], I TrophyName2>_textureText[], I TrophyName3>_textureText[]",
			"_trophiesImage", Texs("Trophies/trophy", 15), "_trophiesText", Texs("Trophies/name", 15));
		// _troPhiesManager is the same list prefab that TrophiesListScreenManager shows, not the
		// copy that manager instantiates.
		GameObject trophies = Scr("Trophies", typeof(TrophiesGUIItemManager), "B BackButton, B NextButton>_next, B PriviousButton>_previous",
			"_trophiesScreenPrefeb", Manager("TrophiesListScreenManager", trophyList), "_troPhiesManager", trophyList);
		GameObject stages = Scr("StageSelection", typeof(StageGUIItemManager), "", "_noOfPages", 4, "_stageClear2", Tex("StageSelection/Stage2Open"), "_stageClear3", Tex("StageSelection/Stage3Open"), "_stageClear4", Tex("StageSelection/Stage4Open"));
		for (int i = 1; i <= 4; i++)
		{
			// Pages sit one unit apart, Page1 centred at x 0.5 and Page4 at 3.5. GameHost counts
			// only items whose x is within 0 to 1, so only one page is visible.
			GameObject page = Obj("Page" + i, stages, i - 0.5f, 0.5f);
			// Stage1 fills no field. Stage2 to Stage4 fill _stage2 to _stage4 and each gets a
			// StageText label just below.
			Item(page, "I Stage" + i + (i > 1 ? ">_stage" + i : ""), 0, 0.05f);
			if (i > 1) Item(page, "T StageText" + i + ">_stageText" + i, 0, -0.15f);
		}
		GameObject stageBG = Scr("StageSelectionBG", typeof(StageSelectionBG), "B Back, B PlayButton", "_sbScreenManager", Manager("StageSelectionScreenManager", stages));
		// The backdrop is a child of the screen root, so each copy of StageSelectionBG brings its
		// own.
		Set(Obj("StageBackdrop", stageBG, 0, 0, typeof(Renderer), typeof(StageSliding)).GetComponent<StageSliding>(), "_speed", 1f, "mf_timer", 0.3f);
		// Twenty buttons named 1 to 20 are appended to _buttonObject in that order; _starNoatLevel
		// gets one int per button.
		GameObject levels = Scr("LevelSelectionPage", typeof(LevelSelectionManager), "I _stageName, B Back, " + string.Join(", ", Enumerable.Range(1, 20).Select(i => "B " + i + ">_buttonObject[]")),
			"_topText", Texs("LevelSelectionPage/stage", 4), "_clearButton", Tex("LevelSelectionPage/cleared"), "_starTexture", Tex("LevelSelectionPage/star"), "_starNoatLevel", new int[20]);
		// Reads the array Item just filled. Each button gets three plain Star images side by side
		// below it, at x offsets -0.03, 0 and 0.03, with no GUIItem.
		foreach (GameObject b in levels.GetComponent<LevelSelectionManager>()._buttonObject)
			for (int s = 1; s <= 3; s++) Img("Star" + s, b, (s - 2) * 0.03f, -0.045f, Tex("LevelSelectionPage/noStar"));
		GameObject menuScreen = Scr("MainMenu", typeof(MainMenuHandler), "B Play, B Shop, B Story, B Option, B Trophies");

		// For each slot i from 1 to 5: a button and a circle that start inactive and a count
		// label, each appended to its array; i = 1 adds 'B ItemButton1>_buttonItemsInshop[]!'.
		string hudItems = "B PauseButton, B RestartButton, B ShopButton, B ButtonUp, B ButtonDown, T T_Time, T T_CakeScore, T T_StepRemaining, T T_LevelNo"
			+ string.Concat(Enumerable.Range(1, 5).Select(i => $", B ItemButton{i}>_buttonItemsInshop[]!, T ItemCount{i}>_ItemBtValue[], I ItemCircle{i}>_circle[]!"));
		GameObject hud = Scr("PlayAreaGui", typeof(HudScreenGUIItemManager), hudItems, "_itemIndex", new int[13], "_itemTexture", Texs("Items/item", 13), "_shopScreen", shop);
		// Set after Scr, so these point into the prefab itself, the HUD's own T_Time child
		// included.
		Set(hud.GetComponent<HudScreenGUIItemManager>(), "_guiHudPreFeb", hud, "_timerObject", Child(hud, "T_Time"));
		GameObject pause = Scr("GamePouseScreen", typeof(GamePouse), "B Play, B Restart, B Quite, B Option, B Help");
		Texture2D[] tips = Texs("TipsAndTricks/page", 5);
		GameObject tipScreen = Scr("TipsAndTricks", typeof(TipsAndTrickScreenGuiItemManager), "I _playIstructionText, B CloseButton, B NextButton>_next, B PreviousButton>_previous", "_tipsPages", tips);
		Child(tipScreen, "_playIstructionText").guiTexture.texture = tips[0];
		GameObject clear = Scr("LevelClearPopup", typeof(LevelCompletePopupManager), "B Restart, B Next, T _cakeNoObject, T _levelNoObject, T _totalStepsObject, T _scoreObject, T _timeObject, I _star1Object, I _star2Object, I _star3Object, I _highScoreObject!",
			"_star", Tex("LevelClearPopup/star"));
		// The animation script goes on the high-score image, which is already inactive from its
		// '!'.
		Set(Child(clear, "_highScoreObject").AddComponent<HighScoreAnimation>(), "_animation", Texs("LevelClearPopup/highScore", 4, 0));
		GameObject failed = Scr("LevelFailed", typeof(LevelFailedGUIItemManager), "B Repete, B Shop, B Level, I _mumma, I _textTexture, I _tipTextureObject", "_shopScreen", shop,
			"_textFailedInfo", new[] { Tex("LevelFailed/outOfSteps"), Tex("LevelFailed/died") }, "_dieAnimation", Texs("LevelFailed/die", 4, 0), "_failedAnimation", Texs("LevelFailed/fail", 4, 0), "_tipTexture", Texs("LevelFailed/tip", 3));
		GameObject trophyPopup = Scr("TrophiesPopup", typeof(TrophiesPopupGUIManager), "B CloseButton, I _trophiesTextureGO, I _trophiesNameObject",
			"_trophiesTexture", Texs("Trophies/name", 15), "_trophiesImageTexture", Texs("Trophies/trophy", 15));
		GameObject helpPopup = Scr("HelpPopup", typeof(HelpPopupGUIItemManager), "I _text, B Close", "_infoText", Texs("HelpPopup/info", 10));
		// The HUD is first, so it is what this manager shows on Start. shop, cakeShop, option,
		// helpHub, howTo, controls and credits are the same prefabs that MainScreenManager lists.
		GameObject playScreens = Manager("PlayAreaScreenmanager", hud, pause, failed, clear, trophyPopup, shop, cakeShop, option, helpHub, howTo, controls, credits, tipScreen);

		// Scene objects, in the order they are switched on.
		GameObject cam = Obj("Main Camera", null, 0, 0, typeof(Camera), typeof(CameraMovement), typeof(TextureAnimation), typeof(FPS));
		// Camera.main, used by GameHost's tap command, looks up this tag.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.camera.orthographic = true;
		// At -10 on z, and orthographicSize 2.5 is half the view's height, so the view is 5 world
		// units tall.
		cam.camera.orthographicSize = 2.5f;
		Set(cam.GetComponent<CameraMovement>(), "_BgBorder", Tex("BgBorder"));
		GameObject sound = Obj("GamePlaySound", null, 0, 0, typeof(GamePlaySound));
		// Makes four child AudioSource objects, each put in the field named after it with a
		// leading underscore, e.g. _player.
		foreach (string s in new[] { "player", "levelPlay", "obs", "highScore" }) Set(sound.GetComponent<GamePlaySound>(), "_" + s, Obj(s, sound, 0, 0, typeof(AudioSource)));
		Set(sound.GetComponent<GamePlaySound>(), "_isSound", true, "_HighScoreSound", Clip("sound/highScore"), "_playerEateCake", Clips("sound/eat", 6, 0), "_playerThink", Clips("sound/think", 6, 0),
			"_catDieSound", Clip("sound/catDie"), "_catLevelComplete", Clip("sound/catLaugh"), "_levelFailedSound", Clip("sound/levelFailed"), "_levelCleareed", Clip("sound/levelClear"),
			"_throatKillSound", Clip("sound/thornKill"), "_buttonClickSound", Clip("sound/click"));
		GameObject music = Obj("GameMusic", null, 0, 0, typeof(AudioSource), typeof(GameMusic));
		// Build returns this object, and GameHost.Look reports it on its own 'music' line.
		music.audio.loop = true;
		Set(music.GetComponent<GameMusic>(), "_playMusic", Clips("music/stage", 4, 1), "_mainMenuMusic", Clip("music/menu"));
		Set(Obj("SoundManager", null, 0, 0, typeof(SoundManager)).GetComponent<SoundManager>(), "_music", music, "_sound", sound);
		GameObject area = Obj("GamePlayArea", null, 0, 0);
		GameObject ground = Obj("BackGround", area, 0, 0, typeof(Renderer));
		// 6.5 / 1.3363637 ≈ 4.86 wide and 4.5 tall, in world units.
		ground.transform.localScale = new Vector3(6.5f / 1.3363637f, 4.5f, 1);
		ground.renderer.material.mainTexture = Tex("bg/ground0");
		GameObject tiles = Obj("TileManager", null, 0, 0, typeof(TileManager));
		Set(tiles.GetComponent<TileManager>(), "playArea", ground);
		// Left out of both activation loops below, so it stays inactive after Build;
		// LoadLevelHandler holds it as _BonousLevel.
		GameObject bonus = Img("BonusLevel", null, 0.5f, 0.92f, Tex("BonusLevel"));
		GameObject levelManager = Obj("LevelManager", null, 0, 0, typeof(LevelManger), typeof(LoadLevelHandler), typeof(LeveldataReader), typeof(PlayerManager));
		GameObject gamePlay = Obj("GamePlay", null, 0, 0, typeof(GamePlayManager), typeof(OnLevelEnd));
		GameObject obstacles = Obj("ObstcleManager", null, 0, 0, typeof(ObstacleLoader), typeof(Throatmanager), typeof(BomManager), typeof(FallingTileManger),
			typeof(InterPoleTileManager), typeof(SinkingTileManager), typeof(ObstacleActionManager));
		// _popupGUI is the same HelpPopup prefab that the HelpPopupScreenManager prefab, given as
		// _popSubScrenManager, lists.
		Set(levelManager.GetComponent<LevelManger>(), "_GamePlaymanager", gamePlay, "_gamePlay", sound, "_popSubScrenManager", Manager("HelpPopupScreenManager", helpPopup), "_popupGUI", helpPopup);
		Set(levelManager.GetComponent<LoadLevelHandler>(), "_bgTexture", Texs("bg/ground", 2, 0), "_obstclemanager", obstacles, "_BonousLevel", bonus);
		Set(levelManager.GetComponent<PlayerManager>(), "_playerTexture", Cats.Select(c => Tex("costume/" + c)).ToArray());
		Set(gamePlay.GetComponent<GamePlayManager>(), "_T_cakeScore", Child(hud, "T_CakeScore"), "_T_Steps", Child(hud, "T_StepRemaining"), "_T_levelNo", Child(hud, "T_LevelNo"),
			"_timerObject", Child(hud, "T_Time"), "_playScreenManager", playScreens, "_levelManager", levelManager);
		Set(gamePlay.GetComponent<OnLevelEnd>(), "_levelCleraPopup", clear, "_levelFailedPopup", failed);
		var loader = obstacles.GetComponent<ObstacleLoader>();
		Set(loader, "m_TileManger", tiles, "_levelManager", levelManager, "_playAreaGround", ground);
		// Each pair is 'field prefabName'. Resources.Load returns the board prefabs registered by
		// Board above, so this must come after those calls.
		foreach (string[] fp in new[] { "_mumma mumma1", "_cake cake", "_grayGrass grayGrass1", "_orange1 orange1", "_bluegreen blueGreen", "_sinkingTile SinkingTile", "_rotatingThron rotatingThron",
			"_rotatingRedThort rotatingRedThort", "_bom Bomb1", "_fallingTile FallingTile", "_interPoleTile1 interpoleTile1", "_interPoleTile2 interpoleTile2" }.Select(x => x.Split(' ')))
			Set(loader, fp[0], Resources.Load("Prefs/GameObject/" + fp[1]));
		GameObject menu = Obj("MainMenuBackground", null, 0, 0);
		Img("Cloud1", menu, 0.5f, 0.8f, Tex("MainMenuBackground/Cloud1"), typeof(CloudMovement));
		Img("Cloud2", menu, 1.0f, 0.7f, Tex("MainMenuBackground/Cloud2"), typeof(CloudMovement));
		// Twenty menu cat frames, menucat/frame0 to frame19; the image starts on frame0.
		Set(Img("MenuCat", menu, 0.5f, 0.3f, Tex("menucat/frame0"), typeof(MianmenuMummaAnimation)).GetComponent<MianmenuMummaAnimation>(), "_mummaImg", Texs("menucat/frame", 20, 0), "_time", 0.2f);
		GameObject main = Manager("MainScreenManager", menuScreen, stageBG, levels, shop, cakeShop, story, option, credits, helpHub, howTo, controls, trophies);
		// Taken back out of assets, so this one ScreenManager is a scene object that gets switched
		// on, while the rest stay prefabs.
		assets.Remove(main);
		Set(Obj("GameManager", null, 0, 0, typeof(GameManager)).GetComponent<GameManager>(), "_GamePlayScreen", playScreens, "_mainMenuScreen", menu,
			"_gamePlayObject", area, "_levelManagerGO", levelManager, "_gameMusic", music, "_mainScreen", main);

		// Assets are handled before any scene object, so each has been passed to Engine.MakePrefab
		// and switched on before the first scene object is.
		foreach (GameObject r in roots.Where(assets.Contains)) { Engine.MakePrefab(r); r.SetActive(true); }
		// The rest are switched on in creation order, Main Camera first and GameManager last;
		// BonusLevel is the one root left inactive.
		foreach (GameObject r in roots.Where(r => !assets.Contains(r) && r != bonus)) r.SetActive(true);
		return music;
	}
}
