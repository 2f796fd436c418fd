using System.Collections.Generic;

/// <summary>
/// The fruit machine's symbols, one row each: the weight of each hero's draw, the rate of all
/// three reels showing the same symbol, and the reward that brings.
/// </summary>
public class FruitMachineBaseData
{
    public class FruitMachineUnit
    {
        public int[] weight;    // one per HeroType, out of 100
        public int[] same;      // one per reel column, out of 100
        public int itemId;
        public int count;
    }

    private List<FruitMachineUnit> units = new List<FruitMachineUnit>();

    public FruitMachineBaseData()
    {
        foreach (string[] row in BaseDataManager.LoadTable("FruitMachine"))
        {
            units.Add(new FruitMachineUnit { weight = BaseDataManager.ToInts(row[1]), same = BaseDataManager.ToInts(row[2]),
                itemId = BaseDataManager.ToInt(row[3]), count = BaseDataManager.ToInt(row[4]) });
        }
    }

    public int GetSize()
    {
        return units.Count;
    }

    public FruitMachineUnit GetUnit(int index)
    {
        return units[index];
    }

    /// <summary>
    /// The symbol whose share of the hero's cumulative weights holds rand (1 to 100).
    /// </summary>
    public int GetIndex(int rand, int hero)
    {
        int sum = 0;
        for (int i = 0; i < units.Count; i++)
        {
            sum += units[i].weight[hero];
            if (rand <= sum)
            {
                return i;
            }
        }
        return units.Count - 1;
    }

    public bool blnSame(int index, int rand, int column)
    {
        return rand <= units[index].same[column];
    }
}
