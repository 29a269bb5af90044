/*
 * Drives whole play sessions through the host: frames, held touches, taps and key presses. The
 * tests then check the scene objects, the stored preferences and the console output. Every test
 * starts a fresh host on its own temporary preferences file with purchases answered as unpaid.
 * Because the host, PlayerPrefs and Console are static and shared, the assembly turns off parallel
 * runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays GameplayScene as the start builds it, through the host's frames, taps and keys.
public class GameplayTests : IDisposable {
	readonly StringWriter mLog = new StringWriter();
	/// <summary>
	/// GetTempFileName creates an empty file, so each test begins with no stored preferences. That
	/// is why the menu test reads "0" lives.
	/// </summary>
	readonly string mPrefsPath = Path.GetTempFileName();

	public GameplayTests() {
		// This must come before Host.Begin so console output from startup onward lands in mLog.
		// Dispose and the sound and request assertions all read from mLog.
		Console.SetOut(mLog);
		ExternalInterfaceHandler.Instance.AnswerPurchasesAsPaid(false);
		Host.Register("GameplayScene", GameplayScene.Build);
		Host.Begin(mPrefsPath, "GameplayScene");
		Host.Run(0.5f);
	}

	public void Dispose() {
		File.Delete(mPrefsPath);
		// Any logged text containing "Exception" fails the test, even if every assertion passed.
		Assert.DoesNotContain("Exception", mLog.ToString());
	}

	static bool Shows(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// According to the assertions, the white strip holds minutes and the black strip holds
	/// seconds. After 75 seconds it reads "01:15".
	/// </summary>
	static string Time() { return Label("white_numberstrip.png") + ":" + Label("black_numberstrip.png"); }
	static string Label(string strip) { return GameObject.Find(strip).GetComponent<CLabelAtlas>().mString; }
	static GameHandlerScript Handler() { return GameObject.Find("GameHandler").GetComponent<GameHandlerScript>(); }

	/// <summary>
	/// The default 0.6 seconds of play lets a popup opened or closed by the tap appear or go away
	/// before the next check.
	/// </summary>
	static void Tap(string name, float thenSeconds = 0.6f) {
		Assert.True(GameplayScene.Tap(name), "no button " + name);
		Host.Run(thenSeconds);
	}

	static void Reload() {
		Application.LoadLevel("GameplayScene");
		Host.Run(0.5f);
	}

	// Turns the pair upright, across the obstacle's path, and plays on until it hits.
	static void TurnIntoObstacle() {
		Host.Hold(0.3f);
		Host.Run(1.5f);
	}

	/// <summary>
	/// Splitting the log gives one more piece than there are PlayClipAtPoint lines: two lines give
	/// 3 pieces. Tests only compare counts, so the extra piece cancels out.
	/// </summary>
	int Sounds() { return mLog.ToString().Split("PlayClipAtPoint").Length; }

	[Fact]
	public void LaunchStartsWithNoLivesOnTheMenuAndStoredMusicOffStopsTheMusic() {
		Assert.Equal("0", PlayerPrefs.GetString("LifeCount"));
		Assert.True(Shows("BtnPlay") && Shows("BtnOptions") && Shows("BtnShop"));
		Assert.True(Camera.mainCamera.audio.isPlaying);
		// A stored Music value of 1 means music is off. After the reload the camera's audio must
		// not be playing.
		PlayerPrefs.SetInt("Music", 1);
		Reload();
		Assert.False(Camera.mainCamera.audio.isPlaying);
	}

	[Fact]
	public void PlayShowsPauseAfterThreeSecondsSendsPatternsAndCountsTime() {
		// With 2.9 seconds the pause button has not appeared yet. The next 0.3 seconds take play
		// past three seconds.
		Tap("BtnPlay", 2.9f);
		Assert.False(Shows("PauseBtnItem"));
		Host.Run(0.3f);
		Assert.True(Shows("PauseBtnItem") && Shows("Obstacle(Clone)"));
		Host.Run(75.1f);
		Assert.Equal("01:15", Time());
		while (Label("white_numberstrip.png") == "01") Host.Frame();
		Assert.Equal("02:00", Time());
	}

	[Fact]
	public void HoldingTheScreenTurnsThePair() {
		Tap("BtnPlay", 3.2f);
		Vector3 white = GameObject.Find("White").transform.position;
		Host.Hold(0.2f);
		Assert.NotEqual(white.y, GameObject.Find("White").transform.position.y);
	}

	[Fact]
	public void AWhiteOrbRaisesWhitesLifeAndALifePickupAddsAStoredLife() {
		Tap("BtnPlay", 3.2f);
		ProgrssbarScript white = GameObject.Find("White").GetComponent<ProgrssbarScript>();
		Host.Run(6);
		// The third argument is the precision in decimal places.
		Assert.Equal(0.6f, white._Completion, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("LifeCountInt"));
		Host.Run(8);
		Assert.Equal(1, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.Equal("1", PlayerPrefs.GetString("LifeCount"));
	}

	[Fact]
	public void AnObstacleOpensSaveMeWhichSpendsALifeAtReducedSpeedOrElseOpensTheShop() {
		PlayerPrefs.SetInt("LifeCountInt", 1);
		PlayerPrefs.SetString("LifeCount", "1");
		Tap("BtnPlay", 3.2f);
		// The speed is set to a known value, so the speed after Save Me can be checked against a
		// fixed range.
		Handler().getBGControllerObj().GetComponent<BGControllerScript>()._fSpeed = 11;
		TurnIntoObstacle();
		Assert.True(Shows("SaveMePop(Clone)"));
		Tap("BtnSaveMe");
		Assert.False(Shows("SaveMePop(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.InRange(Handler().getBGControllerObj().GetComponent<BGControllerScript>()._fSpeed, 10f, 10.1f);
		Host.Run(3);
		// No lives are left by now, so Save Me opens the shop instead.
		TurnIntoObstacle();
		Tap("BtnSaveMe");
		Assert.True(Shows("BuyPopUp(Clone)"));
	}

	[Fact]
	public void SaveMeRunningOutEndsTheRunStoringOnlyABetterTime() {
		Tap("BtnPlay", 3.2f);
		TurnIntoObstacle();
		Host.Run(4);
		Assert.True(Shows("GameOverPopUp(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("BestTime"));
		Assert.Equal("00:01", GameObject.Find("txtBestTime").GetComponent<GUIText>().text);
		Assert.Contains("REQ_LOG_SCORE 1_1", mLog.ToString());
		// A stored best time higher than the next run's time must stay unchanged.
		PlayerPrefs.SetInt("BestTime", 50);
		Tap("BtnRestart", 3.5f);
		TurnIntoObstacle();
		Host.Run(4);
		Assert.True(Shows("GameOverPopUp(Clone)"));
		Assert.Equal(50, PlayerPrefs.GetInt("BestTime"));
		Tap("BtnHome");
		Assert.True(Shows("BtnPlay"));
	}

	[Fact]
	public void PauseStopsTheRunAndResumesReplaysOrGoesHome() {
		Tap("BtnPlay", 3.5f);
		Tap("PauseBtnItem");
		Assert.True(Shows("PausePop(Clone)"));
		string time = Time();
		Host.Run(2);
		// While paused, two seconds of play must leave the clock unchanged.
		Assert.Equal(time, Time());
		Tap("BtnResume", 1.5f);
		Assert.True(Shows("PauseBtnItem"));
		Assert.NotEqual(time, Time());
		Tap("PauseBtnItem");
		Tap("BtnReplay", 3.8f);
		Assert.Equal("00:00", Time());
		Tap("PauseBtnItem");
		Tap("BtnHome");
		Assert.True(Shows("BtnPlay"));
	}

	[Fact]
	public void OptionsStoreAndApplyMusicAndSoundThenCreditsAndBack() {
		Tap("BtnOptions");
		// The Music preference is inverted: the On button stores 1 and stops the music.
		Tap("BtnMusicOn");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.False(Camera.mainCamera.audio.isPlaying);
		Tap("BtnMusicOff");
		Assert.True(Camera.mainCamera.audio.isPlaying);
		Tap("BtnSfxOn");
		Assert.Equal(1, PlayerPrefs.GetInt("Sfx"));
		int sounds = Sounds();
		Tap("BtnCredits");
		Tap("BtnBack");
		Assert.True(Shows("OptionScreen(Clone)"));
		// While sound effects are off, the Credits, Back and Off taps make no sound. The Back tap
		// after Off makes exactly one.
		Tap("BtnSfxOff");
		Assert.Equal(sounds, Sounds());
		Tap("BtnBack");
		Assert.Equal(sounds + 1, Sounds());
		Assert.False(Shows("OptionScreen(Clone)"));
		Assert.True(Shows("BtnPlay"));
	}

	[Fact]
	public void ShopBuysLivesOnlyWhenPaidAndCloseReloads() {
		Tap("BtnShop");
		Tap("BtnBuy2");
		Assert.Equal(0, PlayerPrefs.GetInt("LifeCountInt"));
		// The same tap that did nothing unpaid now adds lives: 12 in total from an empty store.
		ExternalInterfaceHandler.Instance.AnswerPurchasesAsPaid(true);
		Tap("BtnBuy2");
		Assert.Equal(12, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.Equal("12", GameObject.Find("txtLife").GetComponent<GUIText>().text);
		Tap("BtnClose");
		Assert.False(Shows("BuyPopUp(Clone)"));
		Assert.True(Shows("BtnPlay"));
	}

	[Fact]
	public void BackKeyPausesARunEndsSaveMeReloadsOptionsAndClosesTheMenu() {
		Tap("BtnPlay", 3.3f);
		Host.Press(KeyCode.Escape);
		Host.Run(0.6f);
		Assert.True(Shows("PausePop(Clone)"));
		Tap("BtnResume");
		TurnIntoObstacle();
		Host.Press(KeyCode.Escape);
		Host.Run(0.6f);
		Assert.True(Shows("GameOverPopUp(Clone)"));
		Tap("BtnHome");
		Tap("BtnOptions");
		Host.Press(KeyCode.Escape);
		Host.Run(0.6f);
		Assert.False(Shows("OptionScreen(Clone)"));
		// Escape on the bare menu ends the application and sends the close request.
		Host.Press(KeyCode.Escape);
		Assert.False(Application.isPlaying);
		Assert.Contains("REQ_CLOSE_GAME", mLog.ToString());
	}

	[Fact]
	public void RemoveAdsOnlyWhenPaidStoresItAndHidesTheButton() {
		Tap("RemoveAdsBtn(Clone)");
		Assert.Equal(0, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.True(Shows("RemoveAdsBtn(Clone)"));
		ExternalInterfaceHandler.Instance.AnswerPurchasesAsPaid(true);
		Tap("RemoveAdsBtn(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.False(Shows("RemoveAdsBtn(Clone)"));
	}

	[Fact]
	public void QuitStoresApplicationStartedAsZero() {
		Assert.Equal(1, PlayerPrefs.GetInt("ApplicationStarted"));
		Application.Quit();
		// Starting again on the same preferences file reads back the 0 that Quit stored.
		Host.Begin(mPrefsPath, "GameplayScene");
		Assert.Equal(0, PlayerPrefs.GetInt("ApplicationStarted"));
	}
}
