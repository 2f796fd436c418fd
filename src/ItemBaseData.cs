/*
 * Loads the Item table into a dictionary keyed by its first column. Each row's icons are split on
 * '|', and its coin value becomes the addCoinNum of the items ItemManager spawns.
 */
using System.Collections.Generic;

/// <summary>
/// The table items, keyed by their EItemSpVaule value.
/// </summary>
public class ItemBaseData
{
    public class ItemBaseUnit
    {
        public int id;
        public string[] icon;   // one per HeroType
        public int coin;
    }

    private Dictionary<int, ItemBaseUnit> items = new Dictionary<int, ItemBaseUnit>();

    public ItemBaseData()
    {
        foreach (string[] row in BaseDataManager.LoadTable("Item"))
        {
            ItemBaseUnit unit = new ItemBaseUnit { id = BaseDataManager.ToInt(row[0]), icon = row[1].Split('|'),
                coin = BaseDataManager.ToInt(row[2]) };
            // A repeated id replaces the earlier row. GetItemBaseUnit throws KeyNotFoundException
            // for an id that is absent.
            items[unit.id] = unit;
        }
    }

    public ItemBaseUnit GetItemBaseUnit(int id)
    {
        return items[id];
    }
}
