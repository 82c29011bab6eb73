/*
 * Draws img centred on the virtual screen at GUI depth 0, using the matrix and skin that
 * GUIComm.OnGUI sets. Flexible spaces on all four sides keep it centred whatever its size.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUINowLoading : GUIComm
{
    [SerializeField()]
    private bbTexture img;
    public GUINowLoading()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnGUI()
    {
        base.OnGUI();
        GUI.depth = 0;
        GUILayout.BeginArea(new Rect(0, 0, sw, sh));
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        img.Show();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }
} // class GUINowLoading
