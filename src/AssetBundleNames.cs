/// <summary>
/// The asset bundles AssetBundleManager loads, by file name (sound.unity3d).
/// </summary>
public enum AssetBundleNames
{
    sound
}
