using UnityEngine;

/// <summary>
/// Shows a number as digit sprites under itself.
/// </summary>
public class number : MonoBehaviour
{
    public float spacing = 18.0f;

    public void setNumber(int num)
    {
        CommonMethods.DspNumNGUI(num, transform, false, NumAlignType.Left, spacing);
    }
}
