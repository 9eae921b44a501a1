/*
 * Shows one character slot of the collection book: a hero icon, grade stars, a soul-item progress
 * label and a fragment effect, and it passes clicks on to the PictureBookUI singleton. Setup is
 * the main entry point. It loads HeroTableData by ID, then in order sets the icon, the stars, the
 * soul count and the effect, all of which read the _heroData it has just stored. Other UI code
 * calls SetChoiceImage, PrcGet30LevelBonus and SetupEvolutionHeroData to toggle the veil, the
 * guide image and the jewelry reward UI. SetChoiceImage also updates shared counters held on
 * PictureBookUI.
 */
using System.Collections.Generic;
using UnityEngine;

public class PictureBookUISlotCharacter : MonoBehaviour
{
    public UIDragCamera _dragCamera;
    public UISprite _image;
    public UISprite _veil;
    public GameObject _gradePosition;
    public GameObject[] _gradeStars;
    public HeroTableData _heroData;
    public HeroCollectionTableData _heroCollectionData;
    public UIButtonMessage _button;
    public UIAtlas _heroAtlas;
    public UIAtlas _petAtlas;
    public UISprite _heroGuideImage;
    public GameObject _getJewelryUi;

    public GameObject _hero_FragmentEffect;
    public UILabel countLable;

    bool isNotFirstLoad = false;

    void OnEnable()
    {
        // Each enable shows the jewelry reward UI again; PrcGet30LevelBonus is what hides it for
        // listed heroes.
        if (this._getJewelryUi != null)
        {
            this._getJewelryUi.gameObject.SetActive(true);
        }
        isNotFirstLoad = true;
    }

    /// <summary>
    /// The label text is the total owned of soulid2 against soulnum2. The label is hidden when the
    /// hero has no soulid2, and shown only when the soulid1 and soulid2 conditions below both hold.
    /// In any other case it keeps whatever active state it already had.
    /// </summary>
    private void SetSpriteCount(HeroTableData herotableDate)
    {
        // soulid2가 없을 경우, 해금 UI를 닫는다.
        if (herotableDate.soulid2 == 0)
        {
            countLable.gameObject.SetActive(false);
        }

        int _sum = 0; // 소지 개수
        bool isSoulid1Acquired = false;

        // soulid1을 보유했는지 확인
        foreach (KeyValuePair<int, ItemInfo> pair in ItemInven.Instance.InfoLilsts)
        {
            ItemInfo itemInfo = pair.Value;

            // A single inventory entry must reach soulnum1 by itself; stacks of the same item
            // spread over several entries are not added together here.
            if (_heroData.soulid1 != 0 &&
                itemInfo.item_table_id == herotableDate.soulid1 &&
                itemInfo.stack_count >= herotableDate.soulnum1)
            {
                isSoulid1Acquired = true;
                break;
            }
        }

        // soulid2개수 확인
        foreach (KeyValuePair<int, ItemInfo> pair in ItemInven.Instance.InfoLilsts)
        {
            ItemInfo itemInfo = pair.Value;

            // This also needs one stack at or above soulnum2. The check runs on every entry, but
            // it only ever turns the label on.
            if (herotableDate.soulid2 != 0 &&
                itemInfo.item_table_id == herotableDate.soulid2 &&
                itemInfo.stack_count >= herotableDate.soulnum2 &&
                isSoulid1Acquired)
            {
                countLable.gameObject.SetActive(true);
            }

            // Every stack of soulid2 is added up for the text, even when the label stays hidden.
            // For example, stacks of 3 and 4 with soulnum2 10 give "7/10".
            if (itemInfo.item_table_id == herotableDate.soulid2)
            {
                _sum += itemInfo.stack_count;
            }
        }

        countLable.text = _sum + "/" + herotableDate.soulnum2.ToString();
    }


    public void Setup(HeroCollectionTableData heroCollectionData, int tableID, UIDraggableCamera scrollCamera)
    {
        // A null collection, a null camera or a non-positive ID leaves the slot untouched. That
        // includes the null _heroData left by ClearCharacterData.
        if (heroCollectionData != null && scrollCamera != null && tableID > 0)
        {
            this._dragCamera.draggableCamera = scrollCamera;
            this._heroCollectionData = heroCollectionData;
            this._heroData = HeroTable.GetProperty(tableID);
            this._image.atlas = this._heroAtlas;
            this._image.spriteName = this._heroData.IconID;
            this.SetGradeStar(this._heroData.Grade);
            this.SetSpriteCount(this._heroData);
            displayHeroFragmentEffect();
        }
    }

    /// <summary>
    /// The effect sprite is off for heroes without a soulid1. Otherwise UpdateFragmentEffect
    /// decides whether it shows.
    /// </summary>
    void displayHeroFragmentEffect()
    {
        if (this._hero_FragmentEffect == null)
        {
            return;
        }

        if (this._heroData.soulid1 == 0)
        {
            this._hero_FragmentEffect.GetComponent<UISprite>().enabled = false;
        }
        else
        {
            int _herograde = this._heroData.Grade;

            int _maxGride = 0;
            if (this._heroData.HeroType != (int)HeroUIConst.HeroTabState.kPursuer &&
                this._heroData.HeroType != (int)HeroUIConst.HeroTabState.kPursuerII)
            {
                _maxGride = (int)HeroGradAniEffect.QuestUnlockGrade.HeroTypeKnight;
                UpdateFragmentEffect(_maxGride, _herograde);
            }
            else
            {
                _maxGride = (int)HeroGradAniEffect.QuestUnlockGrade.HeroTypePursuer;
                UpdateFragmentEffect(_maxGride, _herograde);
            }
        }
    }

    public void UpdateFragmentEffect(int _maxGride, int _herograde)
    {
        // These are total inventory counts, unlike SetSpriteCount's single-stack test. So the
        // effect can light up while the count label stays hidden.
        if (ItemInven.Instance.GetItemCountByTableID(this._heroData.soulid1) >= this._heroData.soulnum1 &&
            ItemInven.Instance.GetItemCountByTableID(this._heroData.soulid2) >= this._heroData.soulnum2)
        {
            this._hero_FragmentEffect.GetComponent<UISprite>().enabled = true;
        }
        else
        {
            this._hero_FragmentEffect.GetComponent<UISprite>().enabled = false;
        }
    }

    /// <summary>
    /// Stores the data used by the click handlers without touching any visuals. A tableID of 0 or
    /// below is ignored.
    /// </summary>
    public void SetupEvolutionHeroData(int tableID, HeroCollectionTableData heroCollectionData)
    {
        if (tableID > 0)
        {
            this._heroData = HeroTable.GetProperty(tableID);
            this._heroCollectionData = heroCollectionData;
        }
    }

    public void SetGradeStar(int grade)
    {
        // Only grades from 1 to Length are drawn. The row is shifted left by half its width, so
        // grade 5 with 20-wide stars gives x = -50.
        if (0 < grade && grade <= this._gradeStars.Length && this._gradePosition != null)
        {
            UISprite star = this._gradeStars[0].GetComponent<UISprite>();
            float starPositionX = star.width * grade * 0.5f;
            this._gradePosition.transform.localPosition = new Vector3(-starPositionX, this._gradePosition.transform.localPosition.y, 0);
            // Stars past the grade are switched off before the UITable repositions the active
            // ones. The first star's width is used for the whole row.
            for (int idx = 0; idx < this._gradeStars.Length; ++idx)
            {
                if (idx < grade)
                {
                    this._gradeStars[idx].SetActive(true);
                }
                else
                {
                    this._gradeStars[idx].SetActive(false);
                }
            }
            this._gradePosition.GetComponent<UITable>().Reposition();
        }
    }

    /// <summary>
    /// Works like SetGradeStar but shifts the row by 0.35 star widths per star: grade 4 with
    /// 20-wide stars gives x = -28.
    /// </summary>
    public void SetEvolutionGradeStar(int grade)
    {
        if (0 < grade && grade <= this._gradeStars.Length && this._gradePosition != null)
        {
            UISprite star = this._gradeStars[0].GetComponent<UISprite>();
            float starPositionX = star.width * grade * 0.35f;
            this._gradePosition.transform.localPosition = new Vector3(-starPositionX, this._gradePosition.transform.localPosition.y, 0);
            for (int idx = 0; idx < this._gradeStars.Length; ++idx)
            {
                if (idx < grade)
                {
                    this._gradeStars[idx].SetActive(true);
                }
                else
                {
                    this._gradeStars[idx].SetActive(false);
                }
            }
            this._gradePosition.GetComponent<UITable>().Reposition();
        }
    }

    public void OnClickInfo()
    {
        if (PictureBookUI.Instance != null)
        {
            if (this._heroData != null)
            {
                PictureBookUI.Instance.OnClickInfo(this._heroData, this._heroCollectionData);
            }
            else
            {
                Debug.Log("Not found data of hero or pet");
            }
        }
    }

    public void OnClickInfoEvolution()
    {
        if (PictureBookUI.Instance._characterModelObject != null)
        {
            // The "shadow" looked up is a sibling of the current model, found under the model's
            // parent.
            Transform shadow = PictureBookUI.Instance._characterModelObject.transform.parent.FindChild("shadow");

            // DestroyImmediate removes the model before OnClickInfo runs in this same call. The
            // shadow uses Destroy, which Unity carries out at the end of the frame.
            NGUITools.DestroyImmediate(PictureBookUI.Instance._characterModelObject);
            if (shadow != null)
            {
                GameObject.Destroy(shadow.gameObject);
            }
        }
        if (PictureBookUI.Instance != null)
        {
            if (this._heroData != null)
            {
                PictureBookUI.Instance.OnClickInfo(this._heroData, this._heroCollectionData);
            }
            else
            {
                Debug.Log("herodsatda is null!!");
            }
        }
    }

    /// <summary>
    /// Only the data is cleared; the icon, stars and veil keep showing until the next Setup.
    /// </summary>
    public void ClearCharacterData()
    {
        this._heroData = null;
    }

    /// <summary>
    /// The veil starts on and comes off when collectionHeroNum is in PictureBookUI's obtained list
    /// for stateNum. Each match increments the shared _collectionHeroCount, which nothing in this
    /// class resets.
    /// </summary>
    public void SetChoiceImage(int selectHeroNum, int collectionHeroNum, int stateNum, HeroCollectionTableData heroCollectionData)
    {
        this._veil.enabled = true;
        // The guide image shows only on the slot whose number equals the selected hero number.
        if (selectHeroNum != collectionHeroNum)
        {
            this._heroGuideImage.gameObject.SetActive(false);
        }
        else
        {
            this._heroGuideImage.gameObject.SetActive(true);
        }

        if (PictureBookUI.Instance._getHeroData != null && PictureBookUI.Instance._getHeroData[stateNum].Count > 0)
        {
            for (int i = 0; i < PictureBookUI.Instance._getHeroData[stateNum].Count; i++)
            {
                if (PictureBookUI.Instance._getHeroData[stateNum][i] == collectionHeroNum)
                {
                    this._veil.enabled = false;
                    PictureBookUI.Instance._collectionHeroCount++;
                }
            }
        }

        // Each call re-evaluates the group sprite, so the last call wins. With MaxCount 4, the
        // call that brings the counter to 4 turns the sprite on, and any later call that sees a
        // different count turns it off again.
        if (PictureBookUI.Instance._collectionHeroCount == heroCollectionData.MaxCount)
        {
            PictureBookUI.Instance._getHeroGroupSp.gameObject.SetActive(true);
        }
        else
        {
            PictureBookUI.Instance._getHeroGroupSp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This only hides the UI when the hero is in the bonus list; OnEnable shows it again.
    /// </summary>
    public void PrcGet30LevelBonus(int[] _get_bonus_hero_ids, int collectionHeroNum)
    {
        for (int i = 0; i < _get_bonus_hero_ids.Length; i++)
        {
            if (_get_bonus_hero_ids[i] == collectionHeroNum)
            {
                this._getJewelryUi.gameObject.SetActive(false);
            }
        }
    }
}
