/*
 * Image button chosen by language. Awake starts with the English normal and pressed textures and
 * switches both to Japanese only when lang is "ja" and textureJa is assigned. It then sizes the
 * style to the normal texture. Show lays the button out and returns true on the frame it is
 * clicked.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bbButton : MonoBehaviour
{
    private Texture2D texture;
    private Texture2D texture_p;
    [SerializeField()]
    private Texture2D textureEn;
    [SerializeField()]
    private Texture2D textureEn_p;
    [SerializeField()]
    private Texture2D textureJa;
    [SerializeField()]
    private Texture2D textureJa_p;
    private GUIStyle style;
    public bbButton()
    {
    }

    public virtual void Awake()
    {
        style = new GUIStyle();
        texture = textureEn;
        texture_p = textureEn_p;
        if (Singleton.lang == "ja" && textureJa)
        {
            texture = textureJa;
            texture_p = textureJa_p;
        }
        style.normal.background = texture;
        style.active.background = texture_p;
        // Without a texture the fixed sizes stay 0, which lets GUILayout size the button itself.
        if (texture)
        {
            style.fixedWidth = texture.width;
            style.fixedHeight = texture.height;
        }
    }

    public virtual bool Show()
    {
        return GUILayout.Button(string.Empty, style, new GUILayoutOption[]{});
    }

    /// <summary>
    /// Overwrites the shared style, so later Show() calls keep w×h instead of the texture size.
    /// </summary>
    public virtual bool Show(float w, float h)
    {
        style.fixedWidth = w;
        style.fixedHeight = h;
        return GUILayout.Button(string.Empty, style, new GUILayoutOption[]{});
    }

    public virtual Texture2D GetTexture()
    {
        return texture;
    }
} // class bbButton
