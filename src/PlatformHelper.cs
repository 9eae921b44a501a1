/*
 * A singleton placed in the scene that keeps an Android activity handle for native calls, survives
 * scene loads, and can restart the game. Instance finds the object named PlatformHelper on first
 * access and caches it. ReStartGame shuts down the socket, unloads bundles when they are in use,
 * destroys every GameObject including this one, and reloads scene 0.
 */
using UnityEngine;

using System;
using System.Text;

public class PlatformHelper : MonoBehaviour
{
    private static PlatformHelper instance;

    private AndroidJavaClass _androidJavaClass;
    private AndroidJavaObject _androidInstance;

    private static string androidJavaClassName = "com.unity3d.player.UnityPlayer";

    public UTF8Encoding _encoding = new UTF8Encoding();

    public static PlatformHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("PlatformHelper").GetComponent<PlatformHelper>();
            }
            return instance;
        }
    }

    void Awake()
    {
        // Reads the static currentActivity from the Unity player class and keeps it for the native
        // static call made in InitCashSlide.
        _androidJavaClass = new AndroidJavaClass(androidJavaClassName);
        if (_androidJavaClass != null)
        {
            _androidInstance = _androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }

        DontDestroyOnLoad(gameObject);
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    void Start()
    {
        SetCrittercism();
    }

    //显示CashSlide内容
    public void InitCashSlide()
    {
        AndroidJavaClass _androidPlayer = new AndroidJavaClass("com.evlerel.SKCOH.UnityPlayerNativeActivity");
        if (_androidPlayer != null)
        {
            _androidPlayer.CallStatic("InitCashSlide", _androidInstance);
        }
    }

    public void SetCrittercism()
    {
    }

    public static int GetBuildVersion()
    {
        // Always returns the fixed build number 300.
        int version = 300;
        return version;
    }

    public static bool IsInternetOk()
    {
        // Always reports true; no connectivity check is made.
        return true;
    }

    public static void Logout()
    {
        Application.Quit();
    }

    public void ReStartGame()
    {
        ClientSocket.Instance.Shutdown();

        if (ResourceManager.Instance._bUseBundle)
        {
            ResourceManager.Instance.BunndleUnload();
        }

        UnityEngine.Object[] oldObjs = GameObject.FindObjectsOfType(typeof(GameObject));

        foreach (UnityEngine.Object obj in oldObjs)
        {
            // This helper is skipped in the loop and destroyed on its own afterwards, just before
            // scene 0 loads.
            if (gameObject != (GameObject)obj)
                GameObject.Destroy(obj);
        }

        GameObject.Destroy(gameObject);
        Application.LoadLevel(0);
    }

    public void SendHSPUserLevel(string sendType)
    {

    }
}
