// Stand-in for NGUI, the UI kit the scenes are built with: widgets keep what they would draw,
// tweens run on scaled time, and UIEventListener takes the "OnClick" message NGUI sends on a click.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;
    bool playing;

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    public void PlayForward()
    {
        playing = true;
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        factor = duration > 0f ? Mathf.Min(1f, factor + Time.deltaTime / duration) : 1f;
        Sample(factor);
        playing = factor < 1f;
    }

    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 0f;
    public float to = 1f;
    public float value;

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color.a = value;
        }
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void Sample(float factor)
    {
        value = Vector3.Lerp(from, to, factor);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}

public class UIPlayAnimation : MonoBehaviour
{
    /// <summary>
    /// Only logs in this stub, whereas NGUI's UIPlayAnimation plays the animation.
    /// </summary>
    public void Play(bool forward, bool onlyIfDifferent)
    {
        Debug.Log("UIPlayAnimation " + gameObject.name + (forward ? " forward" : " reverse"));
    }
}

/// <summary>
/// Scrolls by moving its own transform; ResetPosition goes back to where it started.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    Vector3 start;

    void Awake()
    {
        start = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = start;
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
    }
}
