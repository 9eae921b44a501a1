/*
 * Keeps a single UI manager alive across scene loads. Awake stores the first instance in the
 * static Instance and destroys any later copy. The surviving instance also marks the three UI
 * roots as persistent so they stay with it. Start hides six panels and leaves the daily reward and
 * loading panels as they are.
 */
using UnityEngine;
using PROTOCOL;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public UIPanel _questLobbyUI;
    public UIPanel _shopUI;
    public UIPanel _mailUI;
    public UIPanel _pictureBookUI;
    public UIPanel _heroUI;
    public UIPanel _dailyRewardUI;

    public UIPanel _commonUI;

    public UIRoot _nguiLayerUIRoot;
    public UIRoot _popupLayerUIRoot;
    public UIRoot _messageBoxLayerUIRoot;
    public UIPanel _loadingUI;

    void Awake()
    {
        if(Instance)
        {
            // A copy that arrives with a new scene is removed, so Instance keeps pointing at the
            // first manager.
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            DontDestroyOnLoad(_nguiLayerUIRoot.gameObject);
            DontDestroyOnLoad(_popupLayerUIRoot.gameObject);
            DontDestroyOnLoad(_messageBoxLayerUIRoot.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        NGUITools.SetActive(_questLobbyUI.gameObject, false);
        NGUITools.SetActive(_shopUI.gameObject, false);
        NGUITools.SetActive(_mailUI.gameObject, false);
        NGUITools.SetActive(_pictureBookUI.gameObject, false);
        NGUITools.SetActive(_heroUI.gameObject, false);
        NGUITools.SetActive(_commonUI.gameObject, false);

    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
    }
}
