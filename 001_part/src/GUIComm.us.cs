/*
 * Base for immediate-mode GUI screens. Start copies the virtual screen size and scale matrix from
 * Singleton. Each subclass OnGUI calls base.OnGUI first, so all drawing uses that matrix and the
 * serialized skin. The helpers draw skin-styled boxes, lines, header and footer bars, a message
 * panel and tiled textures. Singleton.initScreen must have run before Start, or sw, sh and the
 * matrix keep their default values.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUIComm : MonoBehaviour
{
    [SerializeField()]
    private GUISkin skin;
    protected float sw;
    protected float sh;
    protected Matrix4x4 scaledMatrix;
    protected float bbw;
    protected float bbh;
    protected float bbtop;
    public GUIComm()
    {
    }

    public virtual void Start()
    {
        sw = Singleton.GetScreenWidth();
        sh = Singleton.GetScreenHeight();
        // A fixed 600×800 box in virtual units. bbtop centres it vertically plus 5; for example,
        // sh 960 gives (960−800)/2+5 = 85.
        bbw = 600;
        bbh = 800;
        bbtop = (sh - bbh) / 2 + 5;
        scaledMatrix = Singleton.GetScaleMatrix();
    }

    public virtual void OnGUI()
    {
        // Scales every later GUI call by the screen scale, so layout numbers are in virtual units
        // based on 640×960.
        GUI.matrix = scaledMatrix;
        GUI.skin = skin;
    }

    public virtual void DestroyGUI()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Draws an empty box that only reserves w×h of layout space.
    /// </summary>
    protected virtual void ShowDummyBox(float w, float h)
    {
        GUILayout.Box(string.Empty, new GUILayoutOption[]{GUILayout.Width(w), GUILayout.Height(h)});
    }

    /// <summary>
    /// tex must not be null, since its size gives the reserved space.
    /// </summary>
    protected virtual void ShowDummyBox(Texture2D tex)
    {
        GUILayout.Box(string.Empty, new GUILayoutOption[]{GUILayout.Width(tex.width), GUILayout.Height(tex.height)});
    }

    protected virtual void DrawLine(float w, float h)
    {
        GUILayout.Box(string.Empty, "WhiteBack", new GUILayoutOption[]{GUILayout.Width(w), GUILayout.Height(h)});
    }

    protected virtual void DrawLineGreen(float w, float h)
    {
        GUILayout.Box(string.Empty, "GreenBack", new GUILayoutOption[]{GUILayout.Width(w), GUILayout.Height(h)});
    }

    protected virtual void ShowHeader()
    {
        // ShowHeader and ShowFooter draw identical 100-unit gray bars using the "Footer" style.
        GUILayout.BeginHorizontal("GrayBack", new GUILayoutOption[]{GUILayout.Height(100)});
        GUILayout.BeginVertical(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.Box(string.Empty, "Footer", new GUILayoutOption[]{});
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
    }

    protected virtual void ShowFooter()
    {
        GUILayout.BeginHorizontal("GrayBack", new GUILayoutOption[]{GUILayout.Height(100)});
        GUILayout.BeginVertical(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.Box(string.Empty, "Footer", new GUILayoutOption[]{});
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
    }

    protected virtual void ShowKirimayuMessage(string mes)
    {
        GUILayout.BeginHorizontal(new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical("KirimayuMessageBack", new GUILayoutOption[]{});
        GUILayout.Space(10);
        GUILayout.Label(mes, "KirimayuMessageText", new GUILayoutOption[]{});
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
    }

    protected virtual void DrawTiled(Rect rect, Texture2D tex)
    {
        int x;
        int y;
        GUI.BeginGroup(rect);
        int wMax = Mathf.RoundToInt(rect.width);
        int hMax = Mathf.RoundToInt(rect.height);
        // tex width and height must be positive because they are the loop steps. Tiles start at
        // the group's top-left and the last row and column are clipped by the group; for example,
        // a 100-wide rect with a 64-wide texture draws at x=0 and x=64.
        for (y = 0; y < hMax; y += tex.height)
        {
            for (x = 0; x < wMax; x += tex.width)
            {
                GUI.DrawTexture(new Rect(x, y, tex.width, tex.height), tex);
            }
        }
        GUI.EndGroup();
    }

    public virtual void Main()
    {
    }
} // class GUIComm
