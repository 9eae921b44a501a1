using UnityEngine;

/// <summary>
/// The shared art that screens link to: the hero and item atlases.
/// </summary>
public class LinkObjects : MonoBehaviour
{
    public static LinkObjects Instance;

    public UIAtlas HeroAtlas;
    public UIAtlas ItemAtlas;
    public UIAtlas ItemAtlasPlus;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>The adventure screen's prefabs: with and without a joystick.</summary>
    public GameObject AdvQuestUIRes;
    public GameObject advQuestWithNoJoyStick;
}
