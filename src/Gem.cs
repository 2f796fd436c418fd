/*
 * Shows one gem by picking a cell of its material's texture: colored when its count is positive,
 * gray otherwise. UI gems start from their count, other gems from their type; UpdateCount changes
 * the count and recolors the gem.
 */
using UnityEngine;

public class Gem : MonoBehaviour
{
    /// <summary>
    /// UI gems track a count; other gems just show their type's color.
    /// </summary>
    public bool isForUI;
    public int count;//宝石的数量
    public GemType type;//宝石种类
    public GameObject effect;//开宝箱时的特效

    void Start()
    {
        if (isForUI)
        {
            // Adding 0 only applies the color rule to the current count.
            UpdateCount(0);
        }
        else
        {
            ToColor(type);
        }
    }

    /// <summary>
    /// 更改宝石数量
	/// c:表示变化量
    /// </summary>
    public void UpdateCount(int c)
    {
        // c may be negative. The count is not clamped, so it can go below zero, and it still shows
        // gray then.
        count += c;
        if (count > 0)
        {
            ToColor(type);
        }
        else
        {
            ToColor(GemType.Gray);
        }
    }

    /// <summary>
    /// 更改宝石颜色
    /// </summary>
    /// <param name="colorType">Color type.</param>
    public void ToColor(GemType colorType)
    {
        // Offsets step by 0.25 across and 0.5 up, selecting one of eight cells. None and unlisted
        // values return without touching the material.
        Vector2 offset;
        switch (colorType)
        {
            case GemType.Gray:
                offset = new Vector2(0.75f, 0);
                break;
            case GemType.Red:
                offset = new Vector2(0, 0);
                break;
            case GemType.Orange:
                offset = new Vector2(0.5f, 0);
                break;
            case GemType.Yellow:
                offset = new Vector2(0.75f, 0.5f);
                break;
            case GemType.Green:
                offset = new Vector2(0.25f, 0.5f);
                break;
            case GemType.Cyan:
                offset = new Vector2(0.5f, 0.5f);
                break;
            case GemType.Blue:
                offset = new Vector2(0.25f, 0);
                break;
            case GemType.Purple:
                offset = new Vector2(0, 0.5f);
                break;
            default:
                return;
        }
        gameObject.GetComponent<MeshRenderer>().material.mainTextureOffset = offset;
    }
}
