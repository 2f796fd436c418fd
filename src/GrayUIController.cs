/*
 * Lazily created singleton that tints a sprite grey or white. When asked, it recurses into direct
 * children with a UISprite and goes deeper only through those.
 */
using UnityEngine;

/// <summary>
/// Greys sprites out, and back.
/// </summary>
public class GrayUIController
{
    private static GrayUIController me;
    public static GrayUIController Instance
    {
        get
        {
            if (me == null)
            {
                me = new GrayUIController();
            }
            return me;
        }
    }

    public void ChangeUISpriteToGray(UISprite sprite, bool bGray, bool bChildren)
    {
        // Ungreying sets white, not whatever colour the sprite had before.
        sprite.color = bGray ? Color.gray : Color.white;
        for (int i = 0; bChildren && i < sprite.transform.childCount; i++)
        {
            UISprite child = sprite.transform.GetChild(i).GetComponent<UISprite>();
            if (child != null)
            {
                ChangeUISpriteToGray(child, bGray, true);
            }
        }
    }
}
