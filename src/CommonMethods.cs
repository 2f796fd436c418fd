using System.Globalization;
using UnityEngine;

public class CommonMethods
{
    /// <summary>
    /// Shows a number as one digit sprite ("num_" + the character) per child of parent, spacing
    /// apart and aligned on the parent; children left over are hidden.
    /// </summary>
    public static void DspNumNGUI(float num, Transform parent, bool bShowPlus, NumAlignType align, float spacing)
    {
        string text = (bShowPlus && num > 0 ? "+" : "") + num.ToString(CultureInfo.InvariantCulture);
        float start = align == NumAlignType.Left ? 0f : (text.Length - 1) * spacing * (align == NumAlignType.Right ? -1f : -0.5f);
        for (int i = 0; i < text.Length || i < parent.childCount; i++)
        {
            if (i == parent.childCount)
            {
                GameObject digit = new GameObject("num" + i);
                digit.AddComponent<UISprite>();
                digit.transform.parent = parent;
            }
            Transform child = parent.GetChild(i);
            child.gameObject.SetActive(i < text.Length);
            if (i < text.Length)
            {
                child.GetComponent<UISprite>().spriteName = "num_" + text[i];
                child.localPosition = new Vector3(start + i * spacing, 0f, 0f);
            }
        }
    }
}
