/*
 * Extension methods that change one coordinate of a Transform's world or local position. Because
 * Vector3 is a struct, the position is copied, edited, then assigned back.
 */
using UnityEngine;

public static class ExMethods
{
    public static float GetPositionX(this Transform t)
    {
        return t.position.x;
    }

    public static void SetPositionX(this Transform t, float x)
    {
        Vector3 position = t.position;
        position.x = x;
        t.position = position;
    }

    public static void SetLocalPositionY(this Transform t, float y)
    {
        Vector3 position = t.localPosition;
        position.y = y;
        t.localPosition = position;
    }
}
