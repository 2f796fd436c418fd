/*
 * Fills an icon sprite and an "x"-prefixed count label, so a count of 3 shows x3.
 */
using UnityEngine;

public class IconWithLabelNum : MonoBehaviour
{
    public UISprite icon;
    public UILabel num;

    public void SetData(string iconName, int count)
    {
        icon.spriteName = iconName;
        num.text = "x" + count;
    }
}
