/*
 * Holds fixed, game-wide values as static read-only fields: coin amounts, a level count, the name
 * of a global data file and the keys stored in it, and the identifiers used to set up ad networks.
 */
using LitJson;
using UnityEngine;

public class AppConst : MonoBehaviour
{
    /// <summary>
    /// Coins granted for watching one rewarded ad.
    /// </summary>
    public static readonly int WatchAdGetCoin = 100;
    /// <summary>
    /// Coins charged to unlock a level.
    /// </summary>
    public static readonly int UnlockLevelCoin = 80;
    public static readonly int MajorLevelCount = 14;
    /// <summary>
    /// File name for global game data; the Key fields that follow are entry names within it.
    /// </summary>
    public static readonly string GameGlobalFile = "GameGlobal";
    public static readonly string KeyPlayerCoins = "PlayerCoins";
    public static readonly string KeyShake = "Shake";
    public static readonly string KeySoundBGM = "SoundBGM";
    public static readonly string KeySoundEffect = "SoundEffect";
    public static readonly string KeyLanguage = "Language";
    public static readonly string KeyAppraise = "Appraise";
    public static readonly string KeyWatchedAD = "WatchedAD";
    public static readonly string KeyWatchAdCount = "WatchAdCount";
    public static readonly string KeyRemoveAD = "RemoveAD";

    public static readonly string AdMobID = "YOUR_ADMOB_APP_ID";
    public static readonly string BannerMedID = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static readonly string InterID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public static readonly string MobRewardID = "YOUR_ADMOB_REWARDED_UNIT_ID";

    public static readonly string MintegralID = "YOUR_MINTEGRAL_APP_ID";
    public static readonly string MintegralKey = "YOUR_MINTEGRAL_APP_KEY";
    /// <summary>
    /// Each ID array holds a single unit ID.
    /// </summary>
    public static readonly string[] MintegraRewardID = new string[] { "YOUR_MINTEGRAL_REWARDED_UNIT_ID" };
    public static readonly string[] IntergraInterID = new string[] { "YOUR_MINTEGRAL_INTERSTITIAL_UNIT_ID" };
    /// <summary>
    /// Placement names for the Unity ads service, not app IDs.
    /// </summary>
    public static readonly string UnityRewardPlaceId = "rewardedVideo";
    public static readonly string UnityInterPlaceId = "video";
    public static readonly string UnityBanner = "banner";
    public static readonly string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";
}
