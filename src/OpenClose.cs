using UnityEngine;

/// <summary>
/// A tab button: a click opens its own panel and closes the panels of the other tabs.
/// </summary>
public class OpenClose : MonoBehaviour
{
    public GameObject panel;
    public OpenClose[] tabs;

    public void OnClick()
    {
        foreach (OpenClose tab in tabs)
        {
            tab.panel.SetActive(tab == this);
        }
    }
}
