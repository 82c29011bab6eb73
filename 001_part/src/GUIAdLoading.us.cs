/*
 * Full-screen loading overlay that hides itself at start and, while enabled, cycles four textures
 * over a gray backdrop. Update advances cnt once every four frames, wrapping 3 back to 0, and
 * OnGUI shows textureLoading[cnt]. OnEnable resets both counters so each showing starts on the
 * first texture. TimerStart, run as a coroutine, hides the object again after one second.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUIAdLoading : GUIComm
{
    [SerializeField()]
    private bbTexture[] textureLoading;
    private int ucnt;
    private int cnt;
    public GUIAdLoading()
    {
    }

    public override void Start()
    {
        base.Start();
        // Deactivates right after base.Start caches the screen metrics, so other code must
        // activate it to show it.
        gameObject.SetActive(false);
    }

    public virtual void OnEnable()
    {
        ucnt = 0;
        cnt = 0;
    }

    public virtual void Update()
    {
        ucnt++;
        // ucnt reaches 4 on the fourth frame, which advances cnt and resets ucnt. For example, 16
        // frames step cnt 0→1→2→3→0.
        if (ucnt > 3)
        {
            cnt++;
            if (cnt > 3)
            {
                cnt = 0;
            }
            ucnt = 0;
        }
    }

    public override void OnGUI()
    {
        base.OnGUI();
        int i;
        GUI.depth = 0;
        GUILayout.BeginArea(new Rect(0, 0, sw, sh), string.Empty, "GrayBacka");
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        // cnt stays in 0..3, so textureLoading needs exactly these four entries.
        if (cnt % 4 == 0)
        {
            textureLoading[0].Show();
        }
        else
        {
            if (cnt % 4 == 1)
            {
                textureLoading[1].Show();
            }
            else
            {
                if (cnt % 4 == 2)
                {
                    textureLoading[2].Show();
                }
                else
                {
                    if (cnt % 4 == 3)
                    {
                        textureLoading[3].Show();
                    }
                }
            }
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }

    public virtual IEnumerator TimerStart()
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the hide never happens.
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
} // class GUIAdLoading
