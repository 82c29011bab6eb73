/*
 * Persistent holder of progress and localized links in static fields. The first Awake keeps its
 * object across scenes, picks language strings from Singleton.lang, creates one PartsSaveData per
 * part key and fills them through Load; later copies destroy themselves. Load and Save walk the
 * same seven keys through LoadSub and SaveSub, which build PlayerPrefs keys from the part name and
 * store bools as 0/1 ints. Singleton must wake first for lang to be set.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Settings : MonoBehaviour
{
    [NonSerialized()]
    public static GameObject instance;
    [SerializeField()]
    private string _appID;
    [NonSerialized()]
    public static string appID;
    [NonSerialized()]
    public static string appName;
    [SerializeField()]
    private string appName_ja;
    [SerializeField()]
    private string appName_en;
    private string homeURL_ja;
    private string homeURL_en;
    [NonSerialized()]
    public static string homeURL;
    private string HowToURL_ja;
    private string HowToURL_en;
    [NonSerialized()]
    public static string HowToURL;
    [NonSerialized()]
    public static string appsURL;
    [NonSerialized()]
    public static string appsURL_ja = "https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=ja";
    [NonSerialized()]
    public static string appsURL_en = "https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=en";
    [NonSerialized()]
    public static string wwlURL = "http://links.example/";
    [NonSerialized()]
    public static string twitterURL = "https://twitter.com/exampleuser";
    [NonSerialized()]
    public static string facebookURL = "https://ja-jp.facebook.com/pages/ExamplePage/000000000000000";
    private string pcURL_ja;
    private string pcURL_en;
    [NonSerialized()]
    public static string pcURL;
    [NonSerialized()]
    public static bool isSaved;
    /// <summary>
    /// Created in Awake. Using it earlier throws NullReferenceException, and a name outside the
    /// seven keys throws KeyNotFoundException.
    /// </summary>
    [NonSerialized()]
    public static Dictionary<string, PartsSaveData> data;
    [NonSerialized()]
    public static int idxOManager;
    [NonSerialized()]
    public static int bombNum;
    public Settings()
    {
        homeURL_ja = "http://www.puzzlegames.example/i/";
        homeURL_en = "http://www.puzzlegames.example/ien/";
        HowToURL_ja = "http://www.puzzlegames.example/i/kaitai_howto.html";
        HowToURL_en = "http://www.puzzlegames.example/i/kaitai_howto_en.html";
        pcURL_ja = "http://www.puzzlegames.example/index.html";
        pcURL_en = "http://www.puzzlegames.example/index_en.html";
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = gameObject;
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            Debug.Log("Settings Awake.");
            appID = _appID;
            // English values are assigned first, so any language other than "ja" keeps them.
            appName = appName_en;
            homeURL = homeURL_en;
            HowToURL = HowToURL_en;
            pcURL = pcURL_en;
            appsURL = appsURL_en;
            if (Singleton.lang == "ja")
            {
                appName = appName_ja;
                homeURL = homeURL_ja;
                HowToURL = HowToURL_ja;
                pcURL = pcURL_ja;
                appsURL = appsURL_ja;
            }
            // These seven keys must match the lists in Load and Save; a key added only here is
            // never persisted.
            data = new Dictionary<string, PartsSaveData>();
            data["Futa"] = new PartsSaveData();
            data["A"] = new PartsSaveData();
            data["B"] = new PartsSaveData();
            data["C"] = new PartsSaveData();
            data["D"] = new PartsSaveData();
            data["E"] = new PartsSaveData();
            data["Bomb"] = new PartsSaveData();
            // Overwrites the fresh entries. Absent prefs fall back to false and 0.
            Load();
        }
        else
        {
            // Destroying duplicates keeps a scene's extra Settings from resetting the static
            // state.
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public static void Load()
    {
        Debug.Log("Settings Load.");
        // True once any Save has run, because Save always sets it.
        isSaved = GetBool("isSaved", false);
        idxOManager = PlayerPrefs.GetInt("idxOManager", 0);
        bombNum = PlayerPrefs.GetInt("bombNum", 0);
        LoadSub("Futa");
        LoadSub("A");
        LoadSub("B");
        LoadSub("C");
        LoadSub("D");
        LoadSub("E");
        LoadSub("Bomb");
    }

    /// <summary>
    /// PlayerPrefs writes to disk are left to Unity's own flush.
    /// </summary>
    public static void Save()
    {
        Debug.Log("Settings Save.");
        isSaved = true;
        SetBool("isSaved", isSaved);
        PlayerPrefs.SetInt("idxOManager", idxOManager);
        PlayerPrefs.SetInt("bombNum", bombNum);
        SaveSub("Futa");
        SaveSub("A");
        SaveSub("B");
        SaveSub("C");
        SaveSub("D");
        SaveSub("E");
        SaveSub("Bomb");
    }

    public static void Delete()
    {
        Debug.Log("Settings Del.");
        // Removes every PlayerPrefs key, including ones not written here. In-memory data keeps its
        // values until the next Load.
        PlayerPrefs.DeleteAll();
    }

    public static void LoadSub(string nm)
    {
        // Keys for nm "Bomb" are isBomb_Cleared, isBomb_Detached, Bomb_Num0 to Bomb_Num3, and
        // Bomb_Screw_isDetached0 and 1.
        data[nm].isCleared = GetBool(RuntimeServices.op_Addition(RuntimeServices.op_Addition("is", nm), "_Cleared"), false);
        data[nm].isDetached = GetBool(RuntimeServices.op_Addition(RuntimeServices.op_Addition("is", nm), "_Detached"), false);
        data[nm].num[0] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(nm, "_Num0"), 0);
        data[nm].num[1] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(nm, "_Num1"), 0);
        data[nm].num[2] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(nm, "_Num2"), 0);
        data[nm].num[3] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(nm, "_Num3"), 0);
        data[nm].Screw_isDetached[0] = GetBool(RuntimeServices.op_Addition(nm, "_Screw_isDetached0"), false);
        data[nm].Screw_isDetached[1] = GetBool(RuntimeServices.op_Addition(nm, "_Screw_isDetached1"), false);
    }

    /// <summary>
    /// Mirrors LoadSub key for key; renaming a key on only one side orphans saved values.
    /// </summary>
    public static void SaveSub(string nm)
    {
        SetBool(RuntimeServices.op_Addition(RuntimeServices.op_Addition("is", nm), "_Cleared"), data[nm].isCleared);
        SetBool(RuntimeServices.op_Addition(RuntimeServices.op_Addition("is", nm), "_Detached"), data[nm].isDetached);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(nm, "_Num0"), data[nm].num[0]);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(nm, "_Num1"), data[nm].num[1]);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(nm, "_Num2"), data[nm].num[2]);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(nm, "_Num3"), data[nm].num[3]);
        SetBool(RuntimeServices.op_Addition(nm, "_Screw_isDetached0"), data[nm].Screw_isDetached[0]);
        SetBool(RuntimeServices.op_Addition(nm, "_Screw_isDetached1"), data[nm].Screw_isDetached[1]);
    }

    public static bool GetBool(string nm, bool defaultValue)
    {
        // The default is converted to an int so an absent key reads back as that default.
        int r = PlayerPrefs.GetInt(nm, ToInt(defaultValue));
        return ToBoolean(r);
    }

    public static void SetBool(string nm, bool v)
    {
        PlayerPrefs.SetInt(nm, ToInt(v));
    }

    public static int ToInt(bool v)
    {
        int r = (v ? 1 : 0);
        return r;
    }

    public static bool ToBoolean(int v)
    {
        // Only exactly 1 is true; any other stored int, such as 2 or −1, reads false.
        bool r = v == 1;
        return r;
    }
} // class Settings
