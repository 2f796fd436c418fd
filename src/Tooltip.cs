/*
 * Shows a tip with the scene's single instance. The shop button appears only for Button_toShop,
 * and the tip hides itself 2 seconds after the latest ShowTip.
 */
using UnityEngine;

/// <summary>
/// Shows a tip on its label for 2 seconds, with a button to the shop's gem tab for
/// TooltipType.Button_toShop.
/// </summary>
public class Tooltip : MonoBehaviour
{
    private static Tooltip me;
    public static Tooltip Instance { get { return me; } }

    public UILabel label;
    public GameObject btnToShop;
    public shopContor shop;

    void Awake()
    {
        me = this;
    }

    void Start()
    {
        UIEventListener.Get(btnToShop).onClick = btnToShopClick;
    }

    public void ShowEasyTip(string text)
    {
        ShowTip(text, TooltipType.NoButton);
    }

    public void ShowTip(string text, TooltipType type)
    {
        label.text = text;
        btnToShop.SetActive(type == TooltipType.Button_toShop);
        gameObject.SetActive(true);
        // Cancelling the pending Hide restarts the timer. Without it, a tip shown over an earlier
        // one would vanish when the earlier timer ends.
        CancelInvoke("Hide");
        Invoke("Hide", 2f);
        Debug.Log("Tooltip: " + text);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    void btnToShopClick(GameObject btn)
    {
        shop.gameObject.SetActive(true);
        shop.setLabel(shopContor.labelType.GEM);
    }
}
