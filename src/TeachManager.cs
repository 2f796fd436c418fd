using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows each tutorial view once; a click on the view hides it.
/// </summary>
public class TeachManager : MonoBehaviour
{
    private static TeachManager me;
    public static TeachManager Instance { get { return me; } }

    public UILabel teachView;
    private HashSet<TeachType_View> shown = new HashSet<TeachType_View>();

    void Awake()
    {
        me = this;
    }

    void Start()
    {
        // This is done in Start rather than Awake, so teachView is already wired when the click
        // handler is attached.
        UIEventListener.Get(teachView.gameObject).onClick = teachViewClick;
    }

    void teachViewClick(GameObject view)
    {
        view.SetActive(false);
    }

    public void ShowTeachView(TeachType_View type)
    {
        // HashSet.Add returns false for a type already shown, so each view appears at most once
        // for this manager's life, even after it is hidden.
        if (!shown.Add(type))
        {
            return;
        }
        teachView.text = type.ToString();
        teachView.gameObject.SetActive(true);
        Debug.Log("TeachView " + type);
    }

    public void ShowTeachViewDelay(TeachType_View type, float delay)
    {
        // Unity stops the coroutine if this object is deactivated or destroyed first. Two delayed
        // calls for one type still show it only once.
        StartCoroutine(ShowDelay(type, delay));
    }

    IEnumerator ShowDelay(TeachType_View type, float delay)
    {
        yield return new WaitForSeconds(delay);
        ShowTeachView(type);
    }
}
