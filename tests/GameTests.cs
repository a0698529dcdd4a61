/*
 * Drives the scripts in src/ through the stubbed engine and plugins, then checks what they leave
 * behind: the loaded level, Application.isPlaying, Time.timeScale and the lines written to
 * standard output. Each test gets a new class instance from xunit, so the constructor first resets
 * the shared state and points Console at a fresh writer. Lines then reads back only what that test
 * printed. Ad events are raised by calling the ChartboostAdAgent delegate fields directly, as the
 * SDK would.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The ad events, Time.timeScale, the loaded level and standard output are shared by the whole
// process, and only the first listener made stays subscribed, so every test stands in this one
// class, whose tests xunit runs one at a time.
public class GameTests
{
	/// <summary>
	/// Made once, the first time the class is used, so every test's ad events reach this one
	/// component.
	/// </summary>
	private static readonly ChartboostAdListener listener = new GameObject ("Listener").AddComponent<ChartboostAdListener> ();
	private StringWriter output = new StringWriter ();

	public GameTests ()
	{
		listener.debug = true;
		// DeactivatedListenerGetsNoEvents leaves the object inactive, so it is turned back on
		// here. SetActive(true) calls OnEnable only when the object was inactive.
		listener.gameObject.SetActive (true);
		Time.timeScale = 1;
		Application.isPlaying = true;
		Input.heldKeys.Clear ();
		Console.SetOut (output);
	}

	private string[] Lines ()
	{
		// RemoveEmptyEntries drops the empty piece after the final newline, so a test that printed
		// nothing gets an empty array.
		return output.ToString ().Split (new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void PlayClickLoadsGameScene ()
	{
		Application.LoadLevel (0);
		// AddComponent has already run Awake and OnEnable before OnClick is sent.
		new GameObject ("Play").AddComponent<PlayButton> ().gameObject.SendMessage ("OnClick");
		Assert.Equal (GameData.SCENE_GAME, Application.loadedLevel);
	}

	[Fact]
	public void PlayQuitsOnlyWhileEscapeIsHeld ()
	{
		GameObject play = new GameObject ("Play");
		play.AddComponent<PlayButton> ();
		play.SendMessage ("Update");
		Assert.True (Application.isPlaying);
		Input.heldKeys.Add (KeyCode.Escape);
		play.SendMessage ("Update");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void RemoveAdsClickAsksStoreAndStaysUnpaid ()
	{
		new GameObject ("RemoveAds").AddComponent<RemoveAdsButton> ().gameObject.SendMessage ("OnClick");
		Assert.Equal (new[] { "SmartIAP - Purchase " + GameData.IAP_REMOVE_ADS + ": unpaid, no store here" }, Lines ());
	}

	[Fact]
	public void RestartClickReloadsLoadedLevel ()
	{
		Application.LoadLevel (2);
		// LoadLevel(2) logged a line of its own, so the writer is swapped to keep only the Restart
		// click's output.
		Console.SetOut (output = new StringWriter ());
		new GameObject ("Restart").AddComponent<RestartButton> ().gameObject.SendMessage ("OnClick");
		Assert.Equal (new[] { "Application - LoadLevel 2" }, Lines ());
	}

	[Fact]
	public void ListenerLogsEventsWithTheirArguments ()
	{
		ChartboostAdAgent.OnReceiveAdMoreApps ("Default");
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial ("Default", "no-fill");
		ChartboostAdAgent.OnAdRewardedVideoCompleted ("Default", 10);
		Assert.Equal (new[] {
			"ChartboostAdListener - OnReceiveAdMoreApps() Fired. Location: Default",
			"ChartboostAdListener - OnFailedToReceiveAdInterstitial() Fired. Location: Default, Error: no-fill",
			"ChartboostAdListener - OnAdRewardedVideoCompleted() Fired. Location: Default, reward: 10"
		}, Lines ());
	}

	[Fact]
	public void ListenerPausesWhileInterstitialOrRewardedVideoIsShown ()
	{
		// The arrays are paired by index. For example, at i = 1 an interstitial is presented, then
		// a click on it must bring timeScale back from 0 to 1.
		Action<string>[] presents = { ChartboostAdAgent.OnPresentScreenInterstitial, ChartboostAdAgent.OnPresentScreenInterstitial, ChartboostAdAgent.OnPresentScreenRewardedVideo, ChartboostAdAgent.OnPresentScreenRewardedVideo };
		Action<string>[] resumes = { ChartboostAdAgent.OnDismissScreenInterstitial, ChartboostAdAgent.OnAdInterstitialClicked, ChartboostAdAgent.OnDismissScreenRewardedVideo, ChartboostAdAgent.OnAdRewardedVideoClicked };
		for (int i = 0; i < presents.Length; i++) {
			presents[i] ("Default");
			Assert.Equal (0, Time.timeScale);
			resumes[i] ("Default");
			Assert.Equal (1, Time.timeScale);
		}
		ChartboostAdAgent.OnPresentScreenMoreApps ("Default");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ListenerWithDebugOffPausesWithoutLogging ()
	{
		listener.debug = false;
		ChartboostAdAgent.OnPresentScreenInterstitial ("Default");
		Assert.Equal (0, Time.timeScale);
		Assert.Empty (Lines ());
	}

	[Fact]
	public void DeactivatedListenerGetsNoEvents ()
	{
		listener.gameObject.SetActive (false);
		// Null means no handler is left on the event while the listener's object is inactive.
		Assert.Null (ChartboostAdAgent.OnPresentScreenInterstitial);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SecondListenerIsDestroyedSoEventsAreHandledOnce ()
	{
		new GameObject ("Listener").AddComponent<ChartboostAdListener> ();
		ChartboostAdAgent.OnReceiveAdInterstitial ("Default");
		// With one handler, the event logs exactly one line.
		Assert.Single (Lines ());
	}
}
