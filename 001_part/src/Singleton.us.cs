/*
 * Persistent holder of language and virtual-screen metrics. The first Awake keeps its object
 * across scenes, sets lang to "ja" for a Japanese system language and "en" otherwise, computes
 * scaling through initScreen and hides the serialized loading object; duplicates are destroyed.
 * GUIComm reads the metrics, and Settings, bbButton and bbTexture read lang in their own Awake, so
 * this Awake must run before theirs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Singleton : MonoBehaviour
{
    [NonSerialized()]
    public static GameObject instance;
    [NonSerialized()]
    public static bool isInit;
    [NonSerialized()]
    public static string lang;
    [NonSerialized()]
    public static bool isEnableGameCenter;
    [NonSerialized()]
    private static float sw;
    [NonSerialized()]
    private static float sh;
    [NonSerialized()]
    private static Matrix4x4 scaledMatrix;
    [NonSerialized()]
    private static float screenScale;
    [SerializeField()]
    private GameObject _nowloading;
    [NonSerialized()]
    public static GameObject nowloading;
    public Singleton()
    {
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = gameObject;
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                lang = "ja";
            }
            else
            {
                lang = "en";
            }
            // Computed once. A later change of resolution or orientation is picked up only if
            // initScreen runs again.
            initScreen();
            nowloading = _nowloading;
            nowloading.SetActive(false);
        }
        else
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Start()
    {
        if (!isInit)
        {
            isInit = true;
        }
    }

    public static float GetScreenWidth()
    {
        return sw;
    }

    public static float GetScreenHeight()
    {
        return sh;
    }

    public static Matrix4x4 GetScaleMatrix()
    {
        return scaledMatrix;
    }

    public static float GetScreenScale()
    {
        return screenScale;
    }

    public static void initScreen()
    {
        // The smaller ratio fits a 640×960 reference inside the screen. For 1080×1920, scaleHeight
        // is 2.0 and scaleWidth 1.6875, so the scale is 1.6875, sw is 640 and sh is about 1137.8.
        float scaleHeight = Screen.height / 960f;
        float scaleWidth = Screen.width / 640f;
        if (scaleHeight > scaleWidth)
        {
            screenScale = scaleWidth;
        }
        else
        {
            screenScale = scaleHeight;
        }
        scaledMatrix = Matrix4x4.Scale(new Vector3(screenScale, screenScale, screenScale));
        sw = Screen.width / screenScale;
        sh = Screen.height / screenScale;
    }

    /// <summary>
    /// Needs Awake to have set nowloading; before that this throws.
    /// </summary>
    public static void ShowNowLoading()
    {
        nowloading.SetActive(true);
    }

    public static void HideNowLoading()
    {
        nowloading.SetActive(false);
    }
} // class Singleton
