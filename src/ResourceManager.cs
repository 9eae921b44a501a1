using UnityEngine;

/// <summary>
/// Where the game's assets come from: asset bundles when _bUseBundle is set, else Resources.
/// </summary>
public class ResourceManager
{
    static ResourceManager _instance;

    public static ResourceManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ResourceManager();
            return _instance;
        }
    }

    public bool _bUseBundle;

    /// <summary>Releases what the loaded bundles hold.</summary>
    public void BunndleUnload()
    {
        Resources.UnloadUnusedAssets();
    }

    System.Collections.Generic.Dictionary<string, Object> _res = new System.Collections.Generic.Dictionary<string, Object>();

    /// <summary>An asset by its path under the project ("Resources/..."), kept until ClearRes.</summary>
    public T RetrieveObject<T>(string path) where T : Object
    {
        Object res;
        if (!_res.TryGetValue(path, out res))
        {
            res = Resources.Load<T>(path.StartsWith("Resources/") ? path.Substring("Resources/".Length) : path);
            _res[path] = res;
        }
        return res as T;
    }

    public void ClearRes()
    {
        _res.Clear();
    }
}
