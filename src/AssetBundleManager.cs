/*
 * Loads Unity asset bundles from a per-platform folder under streaming assets and keeps them by
 * AssetBundleNames value. Init must run first to build the folder path and load the manifest
 * bundle. After that, a bundle is loaded at once by LoadAssetBundle, or queued by
 * LoadAssetBundleAsync and moved into the loaded dictionary by Update once its request is done.
 * LoadAsset reads only from the loaded dictionary, so a bundle that is still pending or was never
 * requested gives an error log and a default result.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleManager : MonoBehaviour
{
    public static AssetBundleManager Instance
    {
        get
        {
            if(m_Instance == null)
            {
                // On first access the instance is created as a component on bg_map, found through
                // Main Camera and Main_t.
                m_Instance = GameObject.Find("Main Camera").transform.Find("Main_t")
                    .transform.Find("bg_map").gameObject.AddComponent<AssetBundleManager>();
            }

            return m_Instance;
        }
    }

    private static AssetBundleManager  m_Instance;

    public const string AssetBundlesFodlerName = "AssetBundles";

    private string m_LoadingAssetPath;
    private AssetBundleManifest m_AssetBundleManifest;

    private Dictionary<AssetBundleNames, LoadedAssetBundle> m_LoadedAssetBundles = 
        new Dictionary<AssetBundleNames, LoadedAssetBundle>();

    private Dictionary<AssetBundleNames, AssetBundleCreateRequest> m_AssetBundleRequests = 
        new Dictionary<AssetBundleNames, AssetBundleCreateRequest>();

    /// <summary>
    /// True while at least one asynchronous load is still pending.
    /// </summary>
    public bool IsLoadAseetBundle => m_AssetBundleRequests.Count > 0;

    public static string GetPlatformName()
    {
        switch(Application.platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WebGLPlayer:
                return "WebGL";
            case RuntimePlatform.WindowsPlayer:
                return "Windows";
            case RuntimePlatform.OSXPlayer:
                return "OSX";

            default:
                // Other platforms get null, and Path.Combine in Init throws ArgumentNullException
                // for a null argument.
                return null;
        }
    }

    public bool GetLoadedAssetBundle(AssetBundleNames assetBundleName,out LoadedAssetBundle loadedAssetBundle)
    {
        loadedAssetBundle = null;
        if(!m_LoadedAssetBundles.TryGetValue(assetBundleName,out loadedAssetBundle))
        {
            return false;
        }

        return true;
    }

    public void Init()
    {
        m_LoadingAssetPath = System.IO.Path.Combine(Application.streamingAssetsPath, AssetBundlesFodlerName);
        // On Android this yields "<streamingAssets>/AssetBundles/Android/", with a trailing slash
        // so file names can be appended directly.
        m_LoadingAssetPath = System.IO.Path.Combine(m_LoadingAssetPath, GetPlatformName()) + "/";

        // The manifest bundle is named after the platform, for example ".../Android/Android".
        AssetBundle manifestAB = AssetBundle.LoadFromFile(m_LoadingAssetPath + GetPlatformName());

        m_AssetBundleManifest = manifestAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
    }

    public AssetBundleCreateRequest LoadAssetBundleAsync(AssetBundleNames assetBundleName)
    {
        // Null means the bundle is already loaded, not that loading failed.
        if(m_LoadedAssetBundles.ContainsKey(assetBundleName))
        {
            return null;
        }

        AssetBundleCreateRequest request;

        // Repeated calls for a pending bundle share the same request instead of starting a second
        // load.
        if(m_AssetBundleRequests.TryGetValue(assetBundleName,out request))
        {
            return request;
        }

        // Concatenation uses the enum member's name, so bundle X is read from ".../X.unity3d".
        request = AssetBundle.LoadFromFileAsync(m_LoadingAssetPath + assetBundleName + ".unity3d");
        m_AssetBundleRequests.Add(assetBundleName, request);

        return request;
    }

    public void LoadAssetBundle(AssetBundleNames assetBundleName)
    {
        if(m_LoadedAssetBundles.ContainsKey(assetBundleName))
        {
            return;
        }

        AssetBundleCreateRequest request;

        // If an async load is pending, no synchronous load starts; the bundle becomes available
        // only after Update finishes the request.
        if(m_AssetBundleRequests.TryGetValue(assetBundleName,out request))
        {
            return;
        }

        AssetBundle ab = AssetBundle.LoadFromFile(m_LoadingAssetPath + assetBundleName + ".unity3d");
        m_LoadedAssetBundles.Add(assetBundleName, new LoadedAssetBundle(ab));
    }

    private void Update()
    {
        // Finished keys are removed after the loop, because removing entries from a Dictionary
        // during foreach throws InvalidOperationException.
        List<AssetBundleNames> finishedKeys = new List<AssetBundleNames>();

        foreach(var item in m_AssetBundleRequests)
        {
            if(item.Value.isDone)
            {
                // The result is stored even when the bundle is null, so a failed load still counts
                // as loaded.
                m_LoadedAssetBundles.Add(item.Key, new LoadedAssetBundle(item.Value.assetBundle));
                finishedKeys.Add(item.Key);
            }
        }

        for(int i = 0;i < finishedKeys.Count;i++)
        {
            m_AssetBundleRequests.Remove(finishedKeys[i]);
        }
    }

    public T LoadAsset<T>(AssetBundleNames assetBundleName,string assetName) where T : Object
    {
        LoadedAssetBundle loadedAssetBundle;
        if(GetLoadedAssetBundle(assetBundleName,out loadedAssetBundle))
        {
            return loadedAssetBundle.m_AssetBundle.LoadAsset<T>(assetName);
        }

        Debug.LogError("There is no asset with name \"" + assetName + "\" in loadedAssetBundle " + assetBundleName);
        return default(T);
    }
}
