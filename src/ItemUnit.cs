using UnityEngine;

/// <summary>
/// An item on the table.
/// </summary>
public class ItemUnit : MonoBehaviour
{
    public EItemSpVaule coinSpVaule;
    public int addCoinNum;
    public ItemBaseData.ItemBaseUnit _data;
}
