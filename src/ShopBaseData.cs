using System.Collections.Generic;

/// <summary>
/// The shop's gem, coin and prop rows, keyed by row index.
/// </summary>
public class ShopBaseData
{
    public class ShopGemUnit
    {
        public string icon;
        public string des;
        public float RMB;
        public int num;
    }

    public class ShopCoinUnit
    {
        public string icon;
        public string des;
        public int num;
        public int GEM;
        public int tablecoins;
    }

    public class ShopItemUnit
    {
        public int[] itemId;
        public string[] icon;
        public int[] num;
        public string des;
        public int GEM;
        public float RMB;
    }

    /// <summary>
    /// Keys are row indexes from 0 in file order, not ids in the table.
    /// </summary>
    private Dictionary<int, ShopGemUnit> gemList = new Dictionary<int, ShopGemUnit>();
    private Dictionary<int, ShopCoinUnit> coinList = new Dictionary<int, ShopCoinUnit>();
    private Dictionary<int, ShopItemUnit> itemList = new Dictionary<int, ShopItemUnit>();

    public ShopBaseData()
    {
        string[][] rows = BaseDataManager.LoadTable("ShopGem");
        for (int i = 0; i < rows.Length; i++)
        {
            // Columns are icon, des, RMB and num.
            gemList[i] = new ShopGemUnit { icon = rows[i][0], des = rows[i][1],
                RMB = BaseDataManager.ToFloat(rows[i][2]), num = BaseDataManager.ToInt(rows[i][3]) };
        }

        rows = BaseDataManager.LoadTable("ShopCoin");
        for (int i = 0; i < rows.Length; i++)
        {
            // Columns are icon, des, num, GEM and tablecoins.
            coinList[i] = new ShopCoinUnit { icon = rows[i][0], des = rows[i][1], num = BaseDataManager.ToInt(rows[i][2]),
                GEM = BaseDataManager.ToInt(rows[i][3]), tablecoins = BaseDataManager.ToInt(rows[i][4]) };
        }

        rows = BaseDataManager.LoadTable("ShopItem");
        for (int i = 0; i < rows.Length; i++)
        {
            // Columns are itemId, icon, num, des, GEM and RMB. itemId, icon and num are read as
            // parallel lists, and their lengths are not compared here.
            itemList[i] = new ShopItemUnit { itemId = BaseDataManager.ToInts(rows[i][0]), icon = rows[i][1].Split('|'),
                num = BaseDataManager.ToInts(rows[i][2]), des = rows[i][3],
                GEM = BaseDataManager.ToInt(rows[i][4]), RMB = BaseDataManager.ToFloat(rows[i][5]) };
        }
    }

    public Dictionary<int, ShopGemUnit> GetShopGemList()
    {
        // The live dictionary is returned, so a caller's change is seen by every other caller.
        return gemList;
    }

    public Dictionary<int, ShopCoinUnit> GetShopCoinList()
    {
        return coinList;
    }

    public Dictionary<int, ShopItemUnit> GetShopItemList()
    {
        return itemList;
    }
}
