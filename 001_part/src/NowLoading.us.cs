/*
 * Full-screen loading overlay. An empty button the size of the screen is laid out first, so clicks
 * over the area hit it and do nothing. txNowLoading is then boxed in the centre of a second area
 * of the same size.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class NowLoading : GUIComm
{
    public Texture2D txNowLoading;
    public NowLoading()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnGUI()
    {
        base.OnGUI();
        // A higher depth draws behind GUIs with a lower depth, so this sits beneath depth-0
        // screens.
        GUI.depth = 1;
        GUILayout.BeginArea(new Rect(0, 0, sw, sh));
        // The click result is ignored on purpose; the button only takes the input.
        if (GUILayout.Button(string.Empty, new GUILayoutOption[]{GUILayout.Width(sw), GUILayout.Height(sh)}))
        {
        }
        GUILayout.EndArea();
        GUILayout.BeginArea(new Rect(0, 0, sw, sh));
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.Box(txNowLoading, new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }
} // class NowLoading
