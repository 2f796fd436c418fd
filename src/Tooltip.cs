using UnityEngine;

/// <summary>
/// Shows a tip on its label, with a button to the shop for TooltipType.Button_toShop.
/// </summary>
public class Tooltip : MonoBehaviour
{
    private static Tooltip me;
    public static Tooltip Instance { get { return me; } }

    public UILabel label;
    public GameObject btnToShop;

    void Awake()
    {
        me = this;
    }

    public void ShowEasyTip(string text)
    {
        ShowTip(text, TooltipType.NoButton);
    }

    public void ShowTip(string text, TooltipType type)
    {
        label.text = text;
        btnToShop.SetActive(type == TooltipType.Button_toShop);
        Debug.Log("Tooltip: " + text);
    }
}
