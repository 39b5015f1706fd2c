using AdNetwork;
using UnityEngine;

/// <summary>
/// The ad hook on Main Camera. Callers call ShowAd and then set type (and maoObj for a cat's
/// offer); the reward is paid a frame later by GameMain.回调事件(type), so it reads the type they set.
/// </summary>
public class ExampleScript : MonoBehaviour
{
    public byte type;
    public GameObject maoObj;

    private GameMain GM
    {
        get { return transform.Find("Main_t").transform.Find("bg_map").GetComponent<GameMain>(); }
    }

    void Start()
    {
        AdSdk.Init(GM.poliSdkCallBack);
    }

    public void PreloadAd()
    {
        AdSdk.LoadRewardAd(gameObject.name, GM.rewardLoadCallback, GM.rewardLoadFailCallback);
    }

    public void ShowAd(bool interstitial)
    {
        if (interstitial)
        {
            AdSdk.ShowInterstitial(PayReward);
        }
        else
        {
            AdSdk.ShowRewardAd(finished => { if (finished) PayReward(); });
        }
    }

    private void PayReward()
    {
        CoroutineManager.Instance.DelayFrame(() => GM.回调事件(type));
    }
}
