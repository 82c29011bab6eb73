/*
 * Runs one puzzle part's screen flow across five child frames. Show activates only frame1, and
 * Hide deactivates all five. The buttons move frame1 to frame2. The panel's answer then either
 * marks Settings.data[nm] cleared and opens frameC1, or calls Bomb. After frameC1 comes frameC2,
 * where screw clicks record detachment in Settings.data[nm], and the last button reveals ed. Awake
 * must run before any handler because it caches the frames, and Settings.data must already hold a
 * key equal to nm.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BombManager : MonoBehaviour, IPartsManager
{
    /// <summary>
    /// Key into Settings.data and the value GetName returns. The constructor sets it, but as a
    /// public serialized field the Inspector value can replace it.
    /// </summary>
    public string nm;
    [SerializeField()]
    private GameObject[] objDetach;
    [SerializeField()]
    private GameObject callBackObj;
    private GameObject frame1;
    private GameObject frame2;
    private GameObject frameB;
    private GameObject frameC1;
    private GameObject frameC2;
    [SerializeField()]
    private GameObject[] screw;
    [SerializeField()]
    private GameObject ed;
    public BombManager()
    {
        nm = "Bomb";
    }

    public virtual string GetName()
    {
        return nm;
    }

    public virtual void Awake()
    {
        if (!gameObject.activeInHierarchy)
        {
            Debug.Log(RuntimeServices.op_Addition(gameObject.name, " is inactive."));
        }
        // FindChild searches direct children only. A missing child gives null and the .gameObject
        // access throws, so all five named children must exist.
        frame1 = transform.FindChild("frame1").gameObject;
        frame2 = transform.FindChild("frame2").gameObject;
        frameB = transform.FindChild("frame_Bomb").gameObject;
        frameC1 = transform.FindChild("frame_Clear1").gameObject;
        frameC2 = transform.FindChild("frame_Clear2").gameObject;
        // ed stays hidden until OnFrameC2Button1Click reveals it.
        ed.SetActive(false);
        // Leaves every frame inactive, so the part shows nothing until Show is called.
        Hide();
    }

    public virtual void Show()
    {
        frame1.SetActive(true);
        frame2.SetActive(false);
        frameB.SetActive(false);
        frameC1.SetActive(false);
        frameC2.SetActive(false);
    }

    public virtual void Hide()
    {
        frame1.SetActive(false);
        frame2.SetActive(false);
        frameB.SetActive(false);
        frameC1.SetActive(false);
        frameC2.SetActive(false);
    }

    public virtual void OnFrame1Button1Click()
    {
        SoundManager.PlaySound("Gear");
        frame1.SetActive(false);
        frame2.SetActive(true);
    }

    public virtual void OnFrame2Button1Click()
    {
        // Once cleared, this button does nothing, so a cleared part can neither be answered again
        // nor reach Bomb.
        if (!Settings.data[nm].isCleared)
        {
            // GetAnswer is true only when all four saved digits match the panel's ans. Any
            // mismatch detonates.
            if (((BombPanelManager)frame2.transform.Find("Panel").GetComponent(typeof(BombPanelManager))).GetAnswer())
            {
                // This is set in memory only. It reaches PlayerPrefs when some later Settings.Save
                // runs.
                Settings.data[nm].isCleared = true;
                SoundManager.PlaySound("Piii");
                frame2.SetActive(false);
                frameC1.SetActive(true);
            }
            else
            {
                Bomb();
            }
        }
    }

    public virtual void Bomb()
    {
        // Save writes every part's state, not just this counter, so any pending in-memory changes
        // are persisted here too.
        Settings.bombNum++;
        Settings.Save();
        SoundManager.PlaySound("Bomb_Long");
        frame2.SetActive(false);
        frameB.SetActive(true);
    }

    public virtual void OnFrameC1Button1Click()
    {
        SoundManager.PlaySound("Detach");
        frameC1.SetActive(false);
        frameC2.SetActive(true);
    }

    public virtual void OnFrameC2Button1Click()
    {
        // Only screw index 0 gates the reveal.
        if (Settings.data[nm].Screw_isDetached[0])
        {
            SoundManager.PlaySound("Detach");
            frameC2.SetActive(false);
            ed.SetActive(true);
        }
    }

    /// <summary>
    /// _n must parse to 0 or 1 to fit Screw_isDetached. This change persists only once a later
    /// Settings.Save runs.
    /// </summary>
    public virtual void OnFrameC2ScrewClick(string _n)
    {
        int n = UnityBuiltins.parseInt(_n);
        Settings.data[nm].Screw_isDetached[n] = true;
        SoundManager.PlaySound("Screw");
        // The same index selects the object to hide, so screw needs at least n+1 entries.
        screw[n].SetActive(false);
    }
} // class BombManager
