/*
 * Main is a persistent singleton that sets up global game state on first load, applies the saved
 * frame rate and quality, tracks whether a mouse press that began on this object is still held,
 * and forwards lobby, exit and tutorial actions to other UI singletons. Awake keeps only the first
 * instance alive across scene loads and destroys later copies, so the setup in Awake and Start
 * effectively runs once. onLeftButtonDown is set by OnMouseDown and cleared in LateUpdate when any
 * of the three mouse buttons is released. The tutorial methods and the delayed coroutine share the
 * _isTutorialSecondBoxShow flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Main : MonoBehaviour
{
    public static Main Instance;

    public UIRoot _uiRoot;
    public UICamera _uiCamera;

    [HideInInspector]
    public Character _targetCharacter = null;

    [HideInInspector]
    public bool onLeftButtonDown;

    float _curTime = 0.0f;

    public string responePosition;

    public string loadMapName;
    //鼠标摄像机更转敏感时间
    public float _mouseUpStartTime = 0.0f;

    public GameObject uiRootNGUI;
    public GameObject uiRootMsg;

    public GameObject LoginLoadingObj;
    public GameObject LoginObj;

    public UIAtlas LoginAtlas;
    public UIAtlas PrologueAtlas;

    public Font loginFont;

    public bool _isTutorialSecondBoxShow;

    public int currentPos = 1;


    #region Unity Method
    void Awake()
    {
        onLeftButtonDown = false;
        // Only the first Main creates the system save options and adds the GameSaveData component;
        // a duplicate from a reloaded scene is destroyed, so Instance does not change while the
        // first object lives.
        if (Instance == null)
        {
            SystemSaveType.Create(eSystemOption.TestOptionDisable);
            Instance = this;
            DontDestroyOnLoad(gameObject);
            gameObject.AddComponent<GameSaveData>();
            Time.timeScale = 1;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // Instance is cleared only when this object owns it, so destroying a duplicate in Awake
        // leaves the live singleton in place.
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        SystemUtil.DeleteSavedPlayerData();

        // Falls back to 25 frames per second and to quality level 1 when no preference has been
        // stored.
        int fps = PlayerPrefs.GetInt("TargetFPS", 25);
        Application.targetFrameRate = fps;

        int quality = PlayerPrefs.GetInt("Quality", 1);
        QualitySettings.SetQualityLevel(quality);
    }

    void Update()
    {
        _curTime += Time.deltaTime;
    }

    void LateUpdate()
    {
        // Releasing any of the three buttons resets the flag, not only the left one.
        if (Input.GetMouseButtonUp(0))
        {
            onLeftButtonDown = false;
        }

        if (Input.GetMouseButtonUp(1))
        {
            onLeftButtonDown = false;
        }

        if (Input.GetMouseButtonUp(2))
        {
            onLeftButtonDown = false;
        }

        // F3 applies a critical knock-back to the player character, guarded against a missing
        // manager or character.
        if (Input.GetKeyUp(KeyCode.F3))
        {
            if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null)
                PlayerManager.Instance.GetPlayCharacter().CriticalKnockBack();
        }
    }
    #endregion

    public void ShowLobby()
    {
        AdvQuestUI.Instance.ShowAllHide();
    }

    public void GameServerConfirmOK()
    {

    }

    public void OnExitGame()
    {
        Debug.Log("ExitGame");
        Application.Quit();
    }

    public Character GetPlayer()
    {
        return PlayerManager.Instance.GetPlayCharacter();
    }

    public void OnMouseDown()
    {
        onLeftButtonDown = true;
    }
    public void AddLogError(string str)
    {
        // The coroutine is started by name so that StopCoroutine can stop it with the same name.
        StartCoroutine("ErrorLog", str);
    }

    IEnumerator ErrorLog(string err)
    {
        // Logs the same message every half second for as long as the coroutine keeps running;
        // nothing in this class stops it.
        for (; ; )
        {
            NativeDebug.LogError(err);
            yield return new WaitForSeconds(0.5f);
        }
    }

    void Tutorial_Start()
    {
        TutorialUI.Instance.Tutorial_Start();

        _isTutorialSecondBoxShow = false;
    }

    void Tutorial_Skip()
    {
        TutorialUI.Instance.Tutorial_Skip();
        _isTutorialSecondBoxShow = false;
    }

    void OnTutorialSkipSecondQuestion()
    {
        // Stopping by name first leaves at most one pending run of the coroutine when this is
        // called repeatedly.
        StopCoroutine("ShowTutorialSecondMessageBox");
        StartCoroutine("ShowTutorialSecondMessageBox");
    }

    IEnumerator ShowTutorialSecondMessageBox()
    {
        // Waits one physics step before setting the flag and asking TutorialUI to show the second
        // question.
        yield return new WaitForFixedUpdate();
        _isTutorialSecondBoxShow = true;
        TutorialUI.Instance.OnTutorialSkipSecondQuestion();
    }
}
