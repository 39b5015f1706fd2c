using AdNetwork;
using UnityEngine;

/// <summary>
/// One rewarded ad placement (named after its object, a child of 广告), loaded ahead of use.
/// </summary>
public class Example : MonoBehaviour
{
    public void LoadRewardAd()
    {
        GameMain gm = GameObject.Find("bg_map").GetComponent<GameMain>();
        AdSdk.LoadRewardAd(gameObject.name, gm.rewardLoadCallback, gm.rewardLoadFailCallback);
    }
}
