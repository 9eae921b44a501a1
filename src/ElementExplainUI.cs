/*
 * Runs a four-page help panel for element attributes: pages are stepped with next/prev buttons or
 * a horizontal drag on the background, wrapping at both ends. Opening it hides the hero UI and top
 * bar, and closing it restores them. Labels are filled from the message table the first time the
 * panel becomes active.
 */
using UnityEngine;

public class ElementExplainUI : MonoBehaviour
{
	public static ElementExplainUI Instance;

    public UIButton NextButton;
    public UIButton PrevButton;
    
    public UILabel[] titlesLabel;
    public UILabel[] tipsLabel;
    /// <summary>
    /// Page objects in order; the step methods index it as 0 to 3, so it must hold at least four
    /// entries.
    /// </summary>
    public GameObject[] Attributes;

    /// <summary>
    /// Page indexes used by the wrap checks: Attribute1 is the first page and Attribute4 the last.
    /// </summary>
    private enum AttributeType
    {
        Attribute1,
        Attribute2,
        Attribute3,
        Attribute4,
    }

    /// <summary>
    /// Set by OnBGMouseDown so that a second down event does not move the drag start until
    /// OnBGMouseUp clears it.
    /// </summary>
    bool _isMouseDown = false;
    Vector3 _mouseDownStartPos = new Vector3(0, 0, 0);

	void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}

		// Starting inactive defers Start, and with it Localization, until the first Show.
		gameObject.SetActive (false);
	}

	void Start()
    {
        this.Localization();
	}

    /// <summary>
    /// Each label index must have a key at the same index; both key lists hold four keys, and a
    /// null label is only logged.
    /// </summary>
    public void Localization()
    {
        string[] titlekeys = {"_staticLabel_Attribute_Title1", 
                              "_staticLabel_Attribute_Title2", 
                              "_staticLabel_Attribute_Title3", 
                              "_staticLabel_Attribute_Title4"};
        string[] tipkeys = { "_staticLabel_Attribute_Tip1", 
                             "_staticLabel_Attribute_Tip2", 
                             "_staticLabel_Attribute_Tip3", 
                             "_staticLabel_Attribute_Tip4" };

        for (int i = 0; i < titlesLabel.Length; i++)
        {
            if (titlesLabel[i] != null && titlekeys[i] != null)
            {
                titlesLabel[i].text = InGameMessageTable.GetPropertyFromLanguage(titlekeys[i]);
            }
            else
            {
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
            }
        }

        for (int i = 0; i < tipsLabel.Length; i++)
        {
            if (tipsLabel[i] != null && tipkeys[i] != null)
            {
                tipsLabel[i].text = InGameMessageTable.GetPropertyFromLanguage(tipkeys[i]);
            }
            else
            {
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
            }
        }
    }

    public void Show()
    {
        // Both objects are hidden only when the hero UI was active, and OnCloseButtonClick brings
        // them back.
        if (HeroUIManager.Instance != null && HeroUIManager.Instance.active)
        {
            HeroUIManager.Instance.gameObject.SetActive(false);
            TopInfoUI.Instance.gameObject.SetActive(false);           
        }

        gameObject.SetActive(true);

        // Every page except the first is hidden, so each Show starts on page one.
        for (int i = 1; i < Attributes.Length; i++)
            Attributes[i].gameObject.SetActive(false);

        Attributes[0].gameObject.SetActive (true);
    }

    public void OnCloseButtonClick()
    {
        gameObject.SetActive(false);

        // Restores the hero UI and top bar only when the top bar exists and is hidden.
        if (TopInfoUI.Instance != null && !TopInfoUI.Instance.gameObject.activeSelf)
        {
            HeroUIManager.Instance.gameObject.SetActive(true);
            TopInfoUI.Instance.gameObject.SetActive(true);

        }
    }
    
    /// <summary>
    /// After one page is swapped, the loop goes on from the new index, and it finds no other active
    /// page. From page 2 it activates page 3; from page 4 it wraps to page 1, and the remaining
    /// checks see pages 2 to 4 inactive.
    /// </summary>
    public void OnNextButtonClick()
    {
        int i;
        for (i = 0; i < 4; i++)
        {
            if (Attributes[i].gameObject.activeSelf)
            {
                Attributes[i].gameObject.SetActive(false);
                if (i >= (int)AttributeType.Attribute4)
                {
                    i = (int)AttributeType.Attribute1;
                }
                else
                {
                    i++;
                }
                Attributes[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The mirror of OnNextButtonClick: from page 1 it wraps to page 4, and the loop then ends;
    /// from page 3 it activates page 2, and the next check sees page 2 inactive.
    /// </summary>
    public void OnPrevButtonClick()
    {
        int i;
        for (i = 0; i < 4; i++)
        {
            if (Attributes[i].gameObject.activeSelf)
            {
                Attributes[i].gameObject.SetActive(false);
                if (i <= (int)AttributeType.Attribute1)
                {
                    i = (int)AttributeType.Attribute4;
                }
                else
                {
                    i--;
                }
                Attributes[i].gameObject.SetActive(true);
            }
        }
    }

    void OnBGMouseDown()
    {
        if (!_isMouseDown)
        {
            _isMouseDown = true;
            _mouseDownStartPos = Input.mousePosition;
        }
        else
        {
            return;
        }
    }

    void OnBGMouseUp()
    {
        // A drag of more than 30 pixels in positive x shows the previous page, a drag of more than
        // 30 in negative x shows the next page, and shorter drags change nothing.
        if ((Input.mousePosition.x - _mouseDownStartPos.x) > 30)
        {//往左邊拖曳
            OnPrevButtonClick();
        }
        if ((Input.mousePosition.x - _mouseDownStartPos.x) < -30)
        {//往右邊拖曳
            OnNextButtonClick();
        }
        _isMouseDown = false;
    }
}
