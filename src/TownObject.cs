using UnityEngine;

/// <summary>
/// A building placed in the town: its info, the click marker over it, and its animations and effects.
/// </summary>
public class TownObject : MonoBehaviour
{
    /// <summary>The building placed last; ShowTownUI opens any building's screen by its uid.</summary>
    public static TownObject Instance;

    public TownObjectInfo _info;
    public TownObjectUI _objectUI;
    public GameObject _buildingEffect;
    public GameObject _selectEffect;

    string _playingAni;

    void Awake()
    {
        Instance = this;
        _objectUI = gameObject.AddComponent<TownObjectUI>();
    }

    public void SetTownObjectInfo(TownObjectInfo info)
    {
        _info = info;
        gameObject.name = info.tableData.DataCode;
        if (info.build_end_time_seconds > 0)
        {
            ShowEffect(ref _buildingEffect, "BuildingEffect");
        }
    }

    /// <summary>Plays the named animation of the building's model.</summary>
    public void PlayAnimation(string name)
    {
        _playingAni = name;
        Animation ani = GetComponentInChildren<Animation>();
        if (ani == null || !ani.Play(name))
        {
            _playingAni = null;
        }
    }

    public bool IsPlayingAni(string name)
    {
        Animation ani = GetComponentInChildren<Animation>();
        return _playingAni == name && ani != null && ani.isPlaying;
    }

    public void RemoveBuildingEffect()
    {
        HideEffect(_buildingEffect);
    }

    public void AddSelectEffect()
    {
        ShowEffect(ref _selectEffect, "SelectEffect");
    }

    public void RemoveSelectEffect()
    {
        HideEffect(_selectEffect);
    }

    void ShowEffect(ref GameObject effect, string name)
    {
        if (effect == null)
        {
            effect = new GameObject(name);
            effect.transform.SetParent(transform, false);
        }
        effect.SetActive(true);
    }

    void HideEffect(GameObject effect)
    {
        if (effect != null)
        {
            effect.SetActive(false);
        }
    }

    /// <summary>Opens the info screen of the building with that uid.</summary>
    public void ShowTownUI(int uid)
    {
        TownObjectInfoUI.Instance.Show(TownInfo.Instance.GetTownObjectInfo(uid));
    }
}
