using System.Collections.Generic;

/// <summary>
/// The fruit machine's fixed results: for a hero's nth spin, a fixed first symbol, a fixed egg or
/// a fixed 777.
/// </summary>
public class OtherBaseData
{
    private Dictionary<string, int> fixedLaba = new Dictionary<string, int>();

    public OtherBaseData()
    {
        foreach (string[] row in BaseDataManager.LoadTable("FixedLaba"))
        {
            fixedLaba[row[2] + ":" + row[0] + ":" + row[1]] = BaseDataManager.ToInt(row[3]);
        }
    }

    private int FixedLaba(string kind, int labaNum, int hero)
    {
        int value;
        return fixedLaba.TryGetValue(kind + ":" + labaNum + ":" + hero, out value) ? value : -1;
    }

    /// <summary>
    /// The fixed first symbol, or -1.
    /// </summary>
    public int isFixedLaba1st(int labaNum, int hero)
    {
        return FixedLaba("1st", labaNum, hero);
    }

    /// <summary>
    /// The item id of the fixed egg, or -1.
    /// </summary>
    public int isFixedLabaEgg(int labaNum, int hero)
    {
        return FixedLaba("egg", labaNum, hero);
    }

    public bool isFixedLaba777(int labaNum, int hero)
    {
        return FixedLaba("777", labaNum, hero) >= 0;
    }
}
