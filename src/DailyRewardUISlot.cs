/*
 * Represents one calendar cell. Setup copies a reward row into the day number, name label and
 * icon, then resets the cell to kNormal. SwitchState later marks the cell as claimed (kStamp) or
 * as today (kToday), and PlayDailyStampMotion reveals the stamp object for the animated claim.
 * SetDayImage keeps one of three day backgrounds visible.
 */
using UnityEngine;

public class DailyRewardUISlot : MonoBehaviour
{
    /// <summary>
    /// Indexes into _dayImgaes; DAY_MAX is the bound that SetDayImage checks.
    /// </summary>
    private const int DAY_WEEKDAY = 0;
    private const int DAY_SUNDAY = 1;
    private const int DAY_TODAY = 2;
    private const int DAY_MAX = 3;

    public enum State 
    {
        Unknown = 0,
        kNormal,
        kStamp,
        kToday,
    }

    public GameObject _rewardDoneObj;
    public UISprite _rewardDoneSprite;

    public UILabel _dayLabel;
    public UISprite[] _dayImgaes;

    public UISprite _rewardImage;
    public UILabel _rewardNameLabel;

    private DailyRewardTableData _slotInfo;
    public UIAtlas IconAtlas;
    public UIAtlas ImageAtlas;

    private bool _isMotion;
    public bool IsMotion
    {
        get 
        {            
            return _isMotion; 
        }
    }

    private int _dayCount;

    public DailyRewardTableData SlotInfo
    {
        get 
        {
            return _slotInfo; 
        }
    }

    public void Setup(DailyRewardTableData slotData)
    {
        // A null row is ignored, and the cell keeps its previous content and state.
        if (slotData != null)
        {
            _slotInfo = slotData;

            //Day Text
            if (_dayLabel != null)
            {
                _dayLabel.text = _slotInfo.LoginCount.ToString();
            }

            //Reward Name
            if (_rewardNameLabel != null)
            {
                // With a positive count, the localized format gets the name as {0} and the count
                // with group separators as {1}, such as 1,500. Otherwise only the name shows.
                if (_slotInfo.ItemCount > 0)
                {
                    _rewardNameLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DailyReward_Reward_Label"), _slotInfo.Name, _slotInfo.ItemCount.ToString("N0"));
                }
                else
                {
                    _rewardNameLabel.text = _slotInfo.Name;
                }
            }
            

            //Reward Image
            if (_slotInfo.ItemID != 0 )
            {
                _rewardImage.atlas = IconAtlas;
                _rewardImage.spriteName = _slotInfo.Main_IconID;
            }
            else if ( _slotInfo.HeroID != 0 )
            {
                _rewardImage.atlas = ImageAtlas;
                _rewardImage.spriteName = _slotInfo.Main_IconID;
            }
            

            // Kept for the weekday or Sunday choice made in kNormal.
            _dayCount = slotData.LoginCount;

            SwitchState(State.kNormal);
        }
    }

    public void SwitchState(State state)
    {
        switch (state)
        {
            case State.kNormal:
                {
                    if(_rewardDoneSprite != null)
                    {
                        _rewardDoneSprite.gameObject.SetActive(false);
                    }

                    // Every seventh day counts as Sunday, so days 7, 14, 21 and 28 use the Sunday
                    // image and all others the weekday one.
                    if (_dayCount % 7 != 0)
                    {
                        SetDayImage(DAY_WEEKDAY);
                    }
                    else
                    {
                        SetDayImage(DAY_SUNDAY);
                    }
                }
                break;

            case State.kStamp:
                {
                    // Shows the static done sprite and hides the separate stamp object used by
                    // PlayDailyStampMotion. The day image is left as it was, so a kToday cell
                    // keeps its today background.
                    if (_rewardDoneSprite != null && !_rewardDoneSprite.gameObject.activeSelf)
                    {
                        _rewardDoneSprite.gameObject.SetActive(true);
                    }

                    if (_rewardDoneObj != null && _rewardDoneObj.gameObject.activeSelf)
                    {
                        _rewardDoneObj.gameObject.SetActive(false);
                    }
                }
                break;
            
            // Only the day image changes; the claimed sprites are not touched.
            case State.kToday:
                {
                    SetDayImage(DAY_TODAY);
                }
                break;
        }
    }

    /// <summary>
    /// Activates the stamp object for the animated claim without changing the cell's state.
    /// </summary>
    public void PlayDailyStampMotion()
    {
        if (_rewardDoneObj != null)
        {
            _rewardDoneObj.SetActive(true); 
        }
    }

    private void SetDayImage(int dayType)
    {
        // Runs only when the array holds one to three entries and dayType is below DAY_MAX. The
        // chosen sprite is switched on and the other two off, and only sprites whose active flag
        // differs are touched.
        if(_dayImgaes != null && 0 < _dayImgaes.Length && _dayImgaes.Length <= DAY_MAX && dayType < DAY_MAX)
        {
            if(_dayImgaes[dayType] != null)
            {
                if (dayType == DAY_WEEKDAY && !_dayImgaes[DAY_WEEKDAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_WEEKDAY].gameObject.SetActive(true);
                }
                else if(dayType != DAY_WEEKDAY && _dayImgaes[DAY_WEEKDAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_WEEKDAY].gameObject.SetActive(false);
                }

                if (dayType == DAY_SUNDAY && !_dayImgaes[DAY_SUNDAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_SUNDAY].gameObject.SetActive(true);
                }
                else if (dayType != DAY_SUNDAY && _dayImgaes[DAY_SUNDAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_SUNDAY].gameObject.SetActive(false);
                }

                if (dayType == DAY_TODAY && !_dayImgaes[DAY_TODAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_TODAY].gameObject.SetActive(true);
                }
                else if (dayType != DAY_TODAY && _dayImgaes[DAY_TODAY].gameObject.activeSelf)
                {
                    _dayImgaes[DAY_TODAY].gameObject.SetActive(false);
                }
              
            }
        }
    }
}
