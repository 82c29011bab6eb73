/*
 * Image display chosen by language. Awake picks the English texture and switches to the Japanese
 * one only when lang is "ja" and textureJa is assigned; it then fixes the style to the texture's
 * size. Show() draws the chosen texture in a Box. The sized overloads draw a Label and resize the
 * shared style.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bbTexture : MonoBehaviour
{
    private Texture2D texture;
    [SerializeField()]
    private Texture2D textureEn;
    [SerializeField()]
    private Texture2D textureJa;
    private GUIStyle style;
    public bbTexture()
    {
    }

    public virtual Texture2D GetTexture()
    {
        return texture;
    }

    public virtual void Awake()
    {
        style = new GUIStyle();
        texture = textureEn;
        if (Singleton.lang == "ja" && textureJa)
        {
            texture = textureJa;
        }
        // Without a texture the fixed sizes stay 0, so GetWidth and GetHeight return 0 until a
        // sized Show call.
        if (texture)
        {
            style.fixedWidth = texture.width;
            style.fixedHeight = texture.height;
        }
    }

    public virtual void Show()
    {
        GUILayout.Box(texture, style, new GUILayoutOption[]{});
    }

    /// <summary>
    /// Draws tx instead of the chosen texture, but still resizes the shared style, so a later
    /// Show() uses w×h.
    /// </summary>
    public virtual void Show(Texture2D tx, float w, float h)
    {
        style.fixedWidth = w;
        style.fixedHeight = h;
        GUILayout.Label(tx, style, new GUILayoutOption[]{});
    }

    public virtual void Show(float w, float h)
    {
        style.fixedWidth = w;
        style.fixedHeight = h;
        GUILayout.Label(texture, style, new GUILayoutOption[]{});
    }

    /// <summary>
    /// Returns the style's fixed width: the texture width after Awake, or the last w given to a
    /// sized Show.
    /// </summary>
    public virtual float GetWidth()
    {
        return style.fixedWidth;
    }

    public virtual float GetHeight()
    {
        return style.fixedHeight;
    }
} // class bbTexture
