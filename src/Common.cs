/*
 * Static helpers shared across the game. They store integers in PlayerPrefs, with 0 as the default
 * for a missing key, and send sound requests to the AudioPlay singleton and ad requests to the Ads
 * singleton. They also open the store page and load the level scene. The sound and ad helpers need
 * those singletons to exist first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class Common : MonoBehaviour
{
    public static int LETTER_ORDER = 22;
    public static float STD_SC = 0.8f;
    public static float C_SLIDE = 1.7f;

    public static string CURR_LEVEL = "CURR_LEVEL";
    public static string FIRST_PLAY = "FIRST_PLAY";

    public static int MAX_LEVEL = 151;

    public static float W_RATIO = 0.96f;

    public static string linkStr = "https://play.google.com/store/apps/details?id=com.elberio.correctaword";

    /// <summary>
    /// Eighteen fully opaque colors; unlike colorBlur, none of them is translucent.
    /// </summary>
    public static Color32[] colors = new Color32[] {
        new Color32(187, 25, 36, 255),    new Color32(255, 132, 124, 255), new Color32(249, 212, 35, 255),
        new Color32(167, 34, 110, 255),   new Color32(108, 91, 123, 255),  new Color32(53, 92, 125, 255),
        new Color32(89, 79, 79, 255),     new Color32(84, 121, 128, 255),  new Color32(69, 173, 168, 255),
        new Color32(157, 224, 173, 255),  new Color32(229, 252, 194, 255), new Color32(252, 157, 154, 255),
        new Color32(249, 205, 173, 255),  new Color32(200, 200, 169, 255), new Color32(225, 245, 196, 255),
        new Color32(237, 229, 116, 255),  new Color32(252, 145, 58, 255),  new Color32(47, 149, 153, 255)
    };

    public static Color32 colorBlur = new Color32(185, 185, 185, 240);

    public static Color32 colorWhite = new Color32(255, 255, 255, 255);

    /// <summary>
    /// Returns 0 for a key that was never stored; on a first launch, for example, every key reads
    /// 0.
    /// </summary>
    public static int GetInt(string keyStr)
    {
        int retInt = 0;
        if (PlayerPrefs.HasKey(keyStr))
        {
            retInt = PlayerPrefs.GetInt(keyStr);
        }
        return retInt;
    }

    public static void SetInt(string keyStr, int val)
    {
        // Saving immediately writes the value to disk even if the app later quits abnormally.
        PlayerPrefs.SetInt(keyStr, val);
        PlayerPrefs.Save();
    }

    public static void ClickSound()
    {
        AudioPlay.instance.PlayClick();
    }

    public static void RightSound()
    {
        AudioPlay.instance.PlayWrong();
    }

    public static void FalseSound()
    {
    }

    public static void Rate()
    {
        Application.OpenURL(linkStr);
    }

    public static void CreateAds()
    {
        Ads.instance.RequestInterstitial();
    }

    public static void ShowAds()
    {
        // The integer Range excludes its upper bound, so ind runs from 0 to 9. Values 0 to 6 (7 in
        // 10) show the AdMob interstitial. Values 7 to 9 (3 in 10) try Unity Ads and fall back to
        // the interstitial when no Unity ad is ready.
        int ind = UnityEngine.Random.Range(0, 10);

        if (ind < 7)
        {
            Ads.instance.ShowInterstitial();
        }
        else
        {
            if (Ads.instance.IsUnityAdsAvailable())
                Ads.instance.ShowUnityAds();
            else
                Ads.instance.ShowInterstitial();
        }
    }

    public static void CallReward()
    {

    }

    public static void RewardSuccess()
    {
    }

    public static void RewardFail()
    {

    }

    public static void Home()
    {
        SceneManager.LoadScene("LevelScene");
    }
}

/// <summary>
/// A plain pair of ints, both set together by the constructor.
/// </summary>
class INDEX
{
    public INDEX(int _i, int _j)
    {
        i = _i;
        j = _j;
    }
    public int i, j;
}
