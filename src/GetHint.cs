/*
 * Fills a pooled pickup hint with its icon and number sprites and restarts its two fades: the
 * whole hint from alpha 0, and the number from alpha 1 with numDuration as its duration.
 */
using UnityEngine;

public class GetHint : MonoBehaviour
{
    public UISprite icon;
    public UISprite num;

    private TweenAlpha tweenParent;
    private TweenAlpha tweenNum;

    public void SetData(string strIcon, string strNum, float numDuration = 1)
    {
        icon.spriteName = strIcon;
        num.spriteName = strNum;

        // The tweens are looked up once and then reused, because the pooled object runs SetData on
        // every spawn.
        if (tweenParent == null)
        {
            tweenParent = GetComponent<TweenAlpha>();
        }
        tweenParent.value = 0;
        tweenParent.ResetToBeginning();
        tweenParent.PlayForward();

        if (tweenNum == null)
        {
            tweenNum = num.GetComponent<TweenAlpha>();
        }
        tweenNum.value = 1;
        tweenNum.ResetToBeginning();
        tweenNum.PlayForward();
        tweenNum.duration = numDuration;
    }
}
