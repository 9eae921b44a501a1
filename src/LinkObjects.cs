using UnityEngine;

/// <summary>
/// Shared assets that scene objects link to: the icon atlases.
/// </summary>
public class LinkObjects : MonoBehaviour
{
    public static LinkObjects Instance;

    public UIAtlas ItemAtlas;
    public UIAtlas ItemAtlasPlus;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
