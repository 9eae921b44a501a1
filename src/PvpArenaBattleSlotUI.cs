/*
 * Shows one hero slot in a PVP arena battle: nickname, icon, grade, awake level, HP bar, death
 * mark and selection background. SetSlot binds the slot to a HeroCharacter and fills the bar.
 * SetDamage updates the bar, and OnClickThisSlot makes the bound character the player's target.
 * Update runs every frame and keeps the selection background and death mark in step with whether
 * the player's current target is this character. The IsTarget setter adds or removes a boss-mark
 * effect on the character, and Hide resets the slot before hiding it.
 */
using UnityEngine;
using LitJson;

public class PvpArenaBattleSlotUI : MonoBehaviour {

    public UISprite HpSprite;
    public UISprite _DeathSprite;
    public UISprite _selectedBG;
    public UISprite _heroIcon;
    public UISprite BuffSprite;
    public UILabel StarLabel;
    public UILabel NickNameLabel;
    public bool IsShow;

    public GameObject ObjAwakeLevel;
    public UILabel LabelAwakeLevel;

    float m_hp;
    float m_MaxHp;

    int m_PvpPlayerUID;
    int m_PvpHeroUID;

    Character m_CharObj;
    bool b_IsTarget;
    GameObject _targetEffect;

    /// <summary>
    /// Setting true creates the effect only when none exists and a character is bound; setting
    /// false destroys it. The setter does not touch _selectedBG.
    /// </summary>
    public bool IsTarget
    {
        get { return b_IsTarget; }
        set { 
          b_IsTarget = value; 
          if(!value){
            if(_targetEffect!=null){
              GameObject.Destroy(_targetEffect);
            }
          }
          else if(_targetEffect==null && m_CharObj!=null){
            _targetEffect = m_CharObj.CharacterAddEffect(EffectID.kBoss_mark, true);
          }
        }
    }

    public void SetSlot(HeroCharacter charobj, int playeruid, string name)
    {
        NickNameLabel.text = name;
        m_PvpHeroUID = charobj.PvpArenaUID;
        m_PvpPlayerUID = playeruid;
        // The hero's HP at bind time becomes the maximum: 500 at bind, then SetDamage(125), gives
        // a fill of 0.25.
        m_MaxHp = charobj._hp;
        m_hp = m_MaxHp;
        
        m_CharObj = charobj;
        SetHeroIcon(charobj.Data.IconID);
        if(m_CharObj == null)
        {
            Debug.LogError("battle slot ui with character is error");
        }

        SetDamage(m_MaxHp);
        
        StarLabel.text = charobj.Data.Grade.ToString();
        BuffSprite.gameObject.SetActive(false);

        if(charobj._heroInfo != null)
        {
           SetAwakeLevel(charobj._heroInfo.AwakeLevel);
        }
        
    }


    /// <summary>
    /// Without ObjAwakeLevel the slot has no awake display. A level of 0 or below hides it.
    /// </summary>
    public void SetAwakeLevel(int level)
    {
        if(ObjAwakeLevel == null)
        {
            return;
        }

        if(level > 0)
        {
            ObjAwakeLevel.SetActive(true);
            LabelAwakeLevel.text = level.ToString();
        }
        else
        {
            ObjAwakeLevel.SetActive(false);
        }
    }

    public void Show()
    {
        IsShow = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        ResetUI();
        gameObject.SetActive(false);
        IsShow = false;
    }
    /// <summary>
    /// A negative value shows the death mark, which this method never hides again. A zero maximum
    /// returns before the bar is touched.
    /// </summary>
    public void SetDamage( float hp)
    {
        m_hp = hp;
        if(hp < 0.0f)
        {
            hp = 0;
            _DeathSprite.gameObject.SetActive(true);
        }

        if (m_MaxHp == 0.0f)
        {
            Debug.LogError("max hp  is zero");
            return;
        }
        if (HpSprite != null)
        {
            HpSprite.fillAmount = m_hp / m_MaxHp;
        }
    }

    /// <summary>
    /// Writes b_IsTarget directly, so the IsTarget setter's effect handling does not run here.
    /// </summary>
    void ResetUI()
    {
        _DeathSprite.gameObject.SetActive(false);
        b_IsTarget = false;
        m_CharObj = null;
        if (HpSprite != null)
        {
            HpSprite.fillAmount = 1.0f;
        }
    }

    /// <summary>
    /// Clicking a dead character does nothing. Otherwise the player's target becomes the bound
    /// character and the background is shown.
    /// </summary>
    public void OnClickThisSlot()
    {
        if(m_CharObj != null && m_CharObj.IsDead)
        {
            return;
        }
        PlayerManager.Instance.GetPlayCharacter()._target = m_CharObj;
        _selectedBG.gameObject.SetActive(true);
    }


    void Update()
    {

        // This branch is for when this slot's character is the player's current target.
        if(m_CharObj != null &&
            PlayerManager.Instance.GetPlayCharacter()._target == m_CharObj)
        {
            // Runs only for a positive player UID while the arena match has started.
            if(m_PvpPlayerUID >0 && 
                PvpArenaManager.Instance._isPvpArenaStart)
            {
                if(m_CharObj != null)
                {
                    // When the target dies, the death mark appears, and the selection and mark
                    // effect are removed the first time this is seen.
                    if (m_CharObj.IsDead)
                    {
                        _DeathSprite.gameObject.SetActive(true);
                        if (_selectedBG.gameObject.activeSelf)
                        {
                            IsTarget = false;
                            _selectedBG.gameObject.SetActive(false);
                            if (_targetEffect != null)
                            {
                                GameObject.Destroy(_targetEffect);
                            }
                        }

                    }
                    else
                    {
                        if (_DeathSprite.gameObject.activeSelf)
                        {
                            _DeathSprite.gameObject.SetActive(false);
                        }
                        if (!_selectedBG.gameObject.activeSelf)
                        {
                            _selectedBG.gameObject.SetActive(true);
                        }
                    }
                }
                
            }
        }
        else
        {
            // When this slot is not the target, the selection is hidden, and a shown slot whose
            // character has died gets its death mark.
            if (_selectedBG.gameObject.activeSelf)
            {
                _selectedBG.gameObject.SetActive(false);
            }

            if( IsShow && m_CharObj.IsDead && ! _DeathSprite.gameObject.activeSelf)
            {
                _DeathSprite.gameObject.SetActive(true);
            }

        }
    }

    public void SetHeroIcon(string iconName)
    {
        _heroIcon.spriteName = iconName;
    }
}
