/*
 * Wraps a loaded AssetBundle and exposes it through a read-only property.
 */
using UnityEngine;

public class LoadedAssetBundle
{
    public AssetBundle m_AssetBundle { get; private set; }
    public LoadedAssetBundle(AssetBundle AssetBundle)
    {
        m_AssetBundle = AssetBundle;
    }
}
