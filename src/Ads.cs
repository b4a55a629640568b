/*
 * Wraps two ad services in one singleton that persists across scenes. Start chooses the Unity Ads
 * game ID and the AdMob interstitial unit ID, then initializes Unity Ads. RequestInterstitial
 * loads an AdMob interstitial, and ShowInterstitial shows it only once it has loaded, so a request
 * has to come first. ShowUnityAds plays the default Unity Ads placement when it is ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

#region
public class Ads : MonoBehaviour
{
    /// <summary>
    /// Passed to Advertisement.Initialize; when true, Unity Ads serves test ads.
    /// </summary>
    private bool testMode = false;

    private string gameId;
    private string admobAdsId;
    InterstitialAd interstitial;

    public static Ads instance;

    private string androidGameId = "YOUR_UNITY_ADS_GAME_ID";
    private string iosGameId = string.Empty;

    private string androidAdmobId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private string iosAdmobId = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // The first instance stays alive across scene loads and any later copy is destroyed, so
        // Ads.instance is always the object Common calls.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // InitUnityAds reads gameId, and each RequestInterstitial reads admobAdsId.
        gameId = androidGameId;
        admobAdsId = androidAdmobId;
        InitUnityAds();
    }

    void InitUnityAds()
    {
        // The checks run in order, so an empty ID is reported before platform support, and
        // Initialize is skipped once Unity Ads is initialized.
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            Debug.Log("Unity Ads is already initialized.");
        }
        else
        {
            Debug.Log(
                string.Format(
                    "Initialize Unity Ads using Game ID {0} with Test Mode {1}.",
                    gameId,
                    testMode ? "enabled" : "disabled"
                )
            );

            Advertisement.Initialize(gameId, testMode);
        }
    }

    public void RequestInterstitial()
    {
        // Each request builds a new interstitial object, destroying the previous one.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(admobAdsId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    void reloadAdmob()
    {

    }

    public void ShowUnityAds()
    {
        // When no ad is ready, this retries initialization and returns without showing anything,
        // so the caller gets no ad this time.
        if (!Advertisement.IsReady())
        {
            Debug.Log("Ads not ready for default placement");
            InitUnityAds();
            return;
        }

        Advertisement.Show();
    }

    public bool IsUnityAdsAvailable()
    {
        if (Advertisement.IsReady())
            return true;
        return false;
    }
}

#endregion
