/*
 * Connects the ad agent's static events to logging and to pausing the game. Awake hands the host
 * object and a static flag to ChartboostAdAgent.RetainGameObject and calls ChartboostAd.Instance.
 * OnEnable then subscribes one handler per event, and OnDisable removes the same set. Each handler
 * writes a log line when debug is on. The interstitial and rewarded-video present handlers set
 * Time.timeScale to 0, and their dismiss handlers and all three click handlers set it back to 1.
 */
using UnityEngine;

public class ChartboostAdListener : MonoBehaviour
{
    /// <summary>
    /// Gates only the Debug.Log calls; the Time.timeScale changes below run whether or not it is
    /// set.
    /// </summary>
    public bool debug = true;
    /// <summary>
    /// Static, so one value is shared by every instance and survives scene loads; it is passed by
    /// ref so the callee can read and change it.
    /// </summary>
    private static bool _instanceFound = false;

    void Awake ()
    {
        // Unity calls Awake before OnEnable, so this setup runs before any handler below is
        // subscribed.
        ChartboostAdAgent.RetainGameObject (ref _instanceFound, gameObject, null);
        ChartboostAd.Instance ();
    }

    /// <summary>
    /// The events are static, so each subscription holds a reference to this component until it is
    /// removed; every += here has a matching -= in OnDisable.
    /// </summary>
    void OnEnable ()
    {
        // More Apps Callbacks.
        ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
        ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
        ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
        ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;

        // Interstitial Callbacks.
        ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
        ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;

        // RewardedVideo Callbacks.
        ChartboostAdAgent.OnReceiveAdRewardedVideo += OnReceiveAdRewardedVideo;
        ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo += OnFailedToReceiveAdRewardedVideo;
        ChartboostAdAgent.OnPresentScreenRewardedVideo += OnPresentScreenRewardedVideo;
        ChartboostAdAgent.OnDismissScreenRewardedVideo += OnDismissScreenRewardedVideo;
        ChartboostAdAgent.OnAdRewardedVideoCompleted += OnAdRewardedVideoCompleted;
        ChartboostAdAgent.OnAdRewardedVideoClicked += OnAdRewardedVideoClicked;
    }

    /// <summary>
    /// Mirrors OnEnable line for line; an event added to one list but not the other leaves a
    /// handler that keeps firing after disable or destruction, or one that is never attached.
    /// </summary>
    void OnDisable ()
    {
        // More Apps Callbacks.
        ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
        ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
        ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
        ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;

        // Interstitial Callbacks.
        ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
        ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
        ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;

        // RewardedVideo Callbacks.
        ChartboostAdAgent.OnReceiveAdRewardedVideo -= OnReceiveAdRewardedVideo;
        ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo -= OnFailedToReceiveAdRewardedVideo;
        ChartboostAdAgent.OnPresentScreenRewardedVideo -= OnPresentScreenRewardedVideo;
        ChartboostAdAgent.OnDismissScreenRewardedVideo -= OnDismissScreenRewardedVideo;
        ChartboostAdAgent.OnAdRewardedVideoCompleted -= OnAdRewardedVideoCompleted;
        ChartboostAdAgent.OnAdRewardedVideoClicked -= OnAdRewardedVideoClicked;
    }

    // More Apps Callbacks
    void OnReceiveAdMoreApps (string location)
    {
        // With debug on and location "Home", this logs "ChartboostAdListener -
        // OnReceiveAdMoreApps() Fired. Location: Home", since GetType returns the runtime type
        // name.
        if (debug)
            Debug.Log (GetType ().ToString () + " - " + "OnReceiveAdMoreApps() Fired. Location: " + location);
    }

    /// <summary>
    /// location and err are joined into the log as given; string concatenation turns a null into an
    /// empty piece rather than throwing.
    /// </summary>
    void OnFailedToReceiveAdMoreApps (string location, string err)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnFailedToReceiveAdMoreApps() Fired. Location: " + location + ", Error: " + err);
        }
    }

    void OnPresentScreenMoreApps (string location)
    {
        if (debug)
            Debug.Log (GetType ().ToString () + " - " + "OnPresentScreenMoreApps() Fired. Location: " + location);
    }

    void OnDismissScreenMoreApps (string location)
    {
        if (debug)
            Debug.Log (GetType ().ToString () + " - " + "OnDismissScreenMoreApps() Fired. Location: " + location);
    }

    // Interstitial Callbacks
    void OnReceiveAdInterstitial (string location)
    {
        if (debug)
            Debug.Log (GetType ().ToString () + " - " + "OnReceiveAdInterstitial() Fired. Location: " + location);
    }

    void OnFailedToReceiveAdInterstitial (string location, string err)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err);
        }
    }

    void OnPresentScreenInterstitial (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnPresentScreenInterstitial() Fired. Location: " + location);
        }
        // A scale of 0 freezes everything driven by Time.deltaTime and physics while the ad is on
        // screen; Update still runs and Time.unscaledDeltaTime keeps advancing.
        Time.timeScale = 0;
    }

    void OnDismissScreenInterstitial (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnDismissScreenInterstitial() Fired. Location: " + location);
        }
        // Writes 1 rather than restoring an earlier value, so a game that was slowed or paused
        // before the ad resumes at full speed.
        Time.timeScale = 1;
    }

    void OnAdMoreAppsClicked (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnAdMoreAppsClicked() Fired. Location: " + location);
        }
        // A More Apps click also sets the scale to 1, though presenting More Apps does not set it
        // to 0 here.
        Time.timeScale = 1;
    }

    void OnAdInterstitialClicked (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnAdInterstitialClicked() Fired. Location: " + location);
        }
        // Resumes time as the dismiss handler does, so a click after OnPresentScreenInterstitial
        // paused the game also unfreezes it.
        Time.timeScale = 1;
    }  
  
    // RewardedVideo Callbacks
    void OnReceiveAdRewardedVideo (string location)
    {

        if (debug)
            Debug.Log (GetType ().ToString () + " - " + "OnReceiveAdRewardedVideo() Fired. Location: " + location);
    }

    void OnFailedToReceiveAdRewardedVideo (string location, string err)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnFailedToReceiveAdRewardedVideo() Fired. Location: " + location + ", Error: " + err);
        }
    }

    void OnPresentScreenRewardedVideo (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnPresentScreenRewardedVideo() Fired. Location: " + location);
        }
        // Pauses for the video as for interstitials; OnDismissScreenRewardedVideo and
        // OnAdRewardedVideoClicked are the handlers here that set it back to 1.
        Time.timeScale = 0;
    }

    void OnDismissScreenRewardedVideo (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnDismissScreenRewardedVideo() Fired. Location: " + location);
        }
        Time.timeScale = 1;
    }

    /// <summary>
    /// reward comes from the agent and is only logged, not granted; with location "Default" and
    /// reward 10 the log ends "Location: Default, reward: 10".
    /// </summary>
    void OnAdRewardedVideoCompleted (string location, int reward)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnAdRewardedVideoCompleted() Fired. Location: " + location + ", reward: " + reward);
        }
    }

    void OnAdRewardedVideoClicked (string location)
    {
        if (debug) {
            Debug.Log (GetType ().ToString () + " - " + "OnAdRewardedVideoClicked() Fired. Location: " + location);
        }
        // Same resume step as the other click handlers, undoing the pause set when the rewarded
        // video was presented.
        Time.timeScale = 1;
    }
}
