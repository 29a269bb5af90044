// The host's part of Unity for this game: builds GameplayScene's objects and prefabs in code (no engine
// scene; art and sound are blank placeholders), registers that builder, and runs frames from typed
// commands: tap NAME, hold SECONDS, wait SECONDS, back, show, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class GameplayScene {
	// Prefabs hang under this inactive object, so they are not live until instantiated.
	static GameObject sPrefabs;

	static GameObject Make(string name, GameObject parent, float x, float y, float w, float h) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		return go;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y, float w, float h) {
		GameObject go = Make(name, parent, x, y, w, h);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Pattern(string name, float x, float w, float h) {
		GameObject go = Sprite(name, sPrefabs, x, 8, w, h);
		go.AddComponent<Collider>();
		return go;
	}

	static void Buttons(GameObject parent, params string[] names) {
		for (int i = 0; i < names.Length; i++) Sprite(names[i], parent, 0, 2 - i, 2, 0.6f).AddComponent<GUIItem>();
	}

	static T Screen<T>(string name, params string[] buttons) where T : GUIItemsManager {
		GameObject screen = Sprite(name, sPrefabs, 0, 0, 4, 6);
		Buttons(screen, buttons);
		return screen.AddComponent<T>();
	}

	static void Texts(GameObject parent, params string[] names) {
		for (int i = 0; i < names.Length; i++) Make(names[i], parent, i, 0, 1, 1).AddComponent<GUIText>();
	}

	public static void Build() {
		AudioClip popUp = new AudioClip { name = "PopUp" };
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "Music" };
		music.Play();
		sPrefabs = new GameObject("Prefabs");
		sPrefabs.SetActive(false);

		PlayerScript player = Make("Player", sPrefabs, 0, -3, 1, 1).AddComponent<PlayerScript>();
		GameObject pair = Make("Pair", player.gameObject, 0, 0, 1, 1);
		foreach (string name in new[] { "White", "Black" }) {
			GameObject orb = Sprite(name, pair, name == "White" ? -1 : 1, 0, 0.6f, 0.6f);
			orb.AddComponent<Collider>();
			orb.AddComponent<ProgrssbarScript>();
		}
		player._goBlastPrefabs = new GameObject[] {
			Sprite("BlastFull", sPrefabs, 0, 0, 1.5f, 1.5f), Sprite("BlastEmpty", sPrefabs, 0, 0, 1.5f, 1.5f), Sprite("BlastHalf", sPrefabs, 0, 0, 1.5f, 1.5f) };
		MainMenuScript mainMenu = Make("MainMenu", sPrefabs, 0, 2, 1, 1).AddComponent<MainMenuScript>();
		Buttons(mainMenu.gameObject, "BtnPlay", "BtnOptions", "BtnShop");
		mainMenu._goRemoveAdsBtnPrefab = Sprite("RemoveAdsBtn", sPrefabs, 0, -1.5f, 2, 0.6f);
		mainMenu._goRemoveAdsBtnPrefab.AddComponent<GUIItem>();
		player._goMainMenuPrefab = mainMenu.gameObject;

		BGControllerScript bgController = Make("BGController", sPrefabs, 0, 0, 1, 1).AddComponent<BGControllerScript>();
		bgController._goBGPrefab = Sprite("BG", sPrefabs, 0, 0, 6, 10);
		bgController._goBGTreePrefab = Sprite("BGTree", sPrefabs, -2.5f, 0, 1, 10);
		bgController._goBGTreeWPrefab = Sprite("BGTreeW", sPrefabs, 2.5f, 0, 1, 10);
		foreach (GameObject layer in new[] { bgController._goBGPrefab, bgController._goBGTreePrefab, bgController._goBGTreeWPrefab }) layer.AddComponent<ParallaxBgScr>();
		PatternManagerScript patternManager = Make("PatternManager", sPrefabs, 0, 0, 1, 1).AddComponent<PatternManagerScript>();
		bgController._goPatternManagerPrefab = patternManager.gameObject;
		Texture2D whiteBlast = new Texture2D(1, 1) { name = "WhiteBlast" }, blackBlast = new Texture2D(1, 1) { name = "BlackBlast" };
		GameObject obstacle = Pattern("Obstacle", 0, 1, 0.4f);
		obstacle.AddComponent<ObstacleScript>();
		OrbScript whiteOrb = Pattern("WhiteOrb", -1, 0.5f, 0.5f).AddComponent<OrbScript>();
		OrbScript blackOrb = Pattern("BlackOrb", 1, 0.5f, 0.5f).AddComponent<OrbScript>();
		LifeScript life = Pattern("Life", -1, 0.5f, 0.5f).AddComponent<LifeScript>();
		whiteOrb._eOrbType = Orbtype.White;
		blackOrb._eOrbType = Orbtype.Black;
		life._eOrbType = Lifetype.White;
		whiteOrb._WhiteBlast = blackOrb._WhiteBlast = life._WhiteBlast = whiteBlast;
		whiteOrb._BlackBlast = blackOrb._BlackBlast = life._BlackBlast = blackBlast;
		patternManager._goPatternPrefabs = new GameObject[] { obstacle, whiteOrb.gameObject, blackOrb.gameObject, life.gameObject };

		ScreenManager screenManager = Make("ScreenManager", sPrefabs, 0, 0, 1, 1).AddComponent<ScreenManager>();
		PauseBtnScript pauseBtn = Screen<PauseBtnScript>("PauseBtn");
		Sprite("PauseBtnItem", pauseBtn.gameObject, 2, 4.5f, 0.6f, 0.6f).AddComponent<GUIItem>();
		PausePopUpScript pausePop = Screen<PausePopUpScript>("PausePop", "BtnResume", "BtnHome", "BtnReplay");
		GameOverPop gameOver = Screen<GameOverPop>("GameOverPopUp", "BtnHome", "BtnRestart");
		Texts(Make("ImgTimes", gameOver.gameObject, 0, -1, 1, 1), "txtBestTime", "TxtMin", "TxtSec");
		OptionsPop options = Screen<OptionsPop>("OptionScreen", "BtnBack", "BtnMusicOn", "BtnMusicOff", "BtnSfxOn", "BtnSfxOff", "BtnCredits");
		SaveMeScript saveMe = Screen<SaveMeScript>("SaveMePop", "BtnSaveMe");
		Sprite("ProgressBarWhite", saveMe.gameObject, -0.5f, -1, 1, 0.2f);
		Sprite("ProgressBarBlack", saveMe.gameObject, 0.5f, -1, 1, 0.2f);
		Texts(Make("ImgSaveMe", saveMe.gameObject, 0, 1, 1, 1), "txtLife");
		BuyPopUp buy = Screen<BuyPopUp>("BuyPopUp", "BtnBuy1", "BtnBuy2", "BtnBuy3", "BtnBuy4", "BtnBuy5", "BtnClose");
		Texts(Make("ImgBg", buy.gameObject, 0, 2.5f, 1, 1), "txtLife");
		CreditsPopUp credits = Screen<CreditsPopUp>("CreditsPopUp", "BtnBack");
		pausePop._audPopUp = gameOver._audPopUp = options._audPopUp = buy._audPopUp = credits._audPopUp = popUp;
		screenManager._GUIItmManagerArr = new GameObject[] {
			pauseBtn.gameObject, pausePop.gameObject, gameOver.gameObject, options.gameObject, saveMe.gameObject, buy.gameObject, credits.gameObject };

		GameObject numberStrip = new GameObject("NumberStrip");
		numberStrip.AddComponent<LinkedSpriteManager>();
		numberStrip.AddComponent<SpriteAtlasDataHandler>();
		GameHandlerScript gameHandler = new GameObject("GameHandler").AddComponent<GameHandlerScript>();
		GameMenuScript gameMenu = new GameObject("GameMenu").AddComponent<GameMenuScript>();
		GameObject inAppHandler = new GameObject("InAppHandler");
		inAppHandler.AddComponent<InAppHandler>();
		gameHandler._goPlayerPrefab = player.gameObject;
		gameHandler._goBGControllerPrefab = bgController.gameObject;
		gameHandler._goGameMenu = gameMenu.gameObject;
		gameMenu._goScreenManagerPrefab = screenManager.gameObject;
		gameMenu._goSpriteManagerNumberStrip = numberStrip;
		gameMenu._goGameHandler = gameHandler.gameObject;
		gameMenu._goInAppHandler = inAppHandler;
		gameMenu._audPopUp = popUp;
	}

	// The host's touch on an active button; false where there is none of that name.
	public static bool Tap(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null || go.GetComponent<GUIItem>() == null) return false;
		go.SendMessage("OnMouseUpAsButton");
		Host.Frame();
		return true;
	}

	static void Show() {
		foreach (GameObject go in Host.Objects) {
			if (go.name == "New Game Object") continue;
			GUIText text = go.GetComponent<GUIText>();
			CLabelAtlas label = go.GetComponent<CLabelAtlas>();
			Console.WriteLine(go.name + " " + go.transform.position + (text != null ? " \"" + text.text + "\"" : "") + (label != null ? " \"" + label.mString + "\"" : ""));
		}
	}

	public static void Main(string[] args) {
		Host.Register("GameplayScene", Build);
		Host.Begin(args.Length > 0 ? args[0] : "PlayerPrefs.txt", "GameplayScene");
		Host.Frame();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Trim().Split(' ', 2);
			float seconds = 0;
			if (words.Length > 1) float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			switch (words[0]) {
				case "tap": if (words.Length < 2 || !Tap(words[1])) Console.WriteLine("no button to tap: " + line); break;
				case "hold": Host.Hold(seconds); break;
				case "wait": Host.Run(seconds); break;
				case "back": Host.Press(KeyCode.Escape); break;
				case "show": Show(); break;
				default: Console.WriteLine("commands: tap NAME, hold SECONDS, wait SECONDS, back, show, quit"); break;
			}
		}
		if (Application.isPlaying) Application.Quit();
	}
}
