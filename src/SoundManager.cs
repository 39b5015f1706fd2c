using UnityEngine;

/// <summary>
/// Plays the background music and the effects from the sound bundle. Created on first use on
/// Main Camera/Main_t/bg_map, like AssetBundleManager; Init must run before anything plays.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("Main Camera").transform.Find("Main_t")
                    .transform.Find("bg_map").gameObject.AddComponent<SoundManager>();
            }
            return m_Instance;
        }
    }

    private static SoundManager m_Instance;

    public AudioSource m_ASBGM;
    public AudioSource m_ASEffect;

    /// <summary>
    /// Creates the music and effect sources once, loads the sound bundle and starts the main game's
    /// music.
    /// </summary>
    public void Init()
    {
        if (m_ASBGM == null)
        {
            m_ASBGM = gameObject.AddComponent<AudioSource>();
            m_ASBGM.loop = true;
            m_ASEffect = gameObject.AddComponent<AudioSource>();
        }
        AssetBundleManager.Instance.Init();
        AssetBundleManager.Instance.LoadAssetBundle(AssetBundleNames.sound);
        PlayBGM(SoundName.cirmusic, 1f);
    }

    public void PlayBGM(SoundName name, float volume)
    {
        m_ASBGM.clip = AssetBundleManager.Instance.LoadAsset<AudioClip>(AssetBundleNames.sound, name.ToString());
        m_ASBGM.Play();
    }

    public void PlayEffect(SoundName name, float volume = 1f)
    {
        m_ASEffect.PlayOneShot(AssetBundleManager.Instance.LoadAsset<AudioClip>(AssetBundleNames.sound, name.ToString()), volume);
    }
}
