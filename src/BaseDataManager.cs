using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The config tables, each read from a CSV file in Resources.
/// </summary>
public class BaseDataManager
{
    public ShopBaseData _shopBaseData = new ShopBaseData();
    public ItemBaseData _itemBaseData = new ItemBaseData();
    public FruitMachineBaseData _fruitMachineBaseData = new FruitMachineBaseData();
    public OtherBaseData _otherBaseData = new OtherBaseData();

    /// <summary>
    /// The rows of a CSV table, header line left out, each split into its fields.
    /// </summary>
    public static string[][] LoadTable(string name)
    {
        string text = Resources.Load<TextAsset>(name).text;
        return text.Split('\n').Skip(1).Select(line => line.Trim()).Where(line => line.Length > 0)
            .Select(line => line.Split(',')).ToArray();
    }

    public static int ToInt(string field)
    {
        return int.Parse(field, CultureInfo.InvariantCulture);
    }

    public static float ToFloat(string field)
    {
        return float.Parse(field, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A field holding several values separated by '|'.
    /// </summary>
    public static int[] ToInts(string field)
    {
        return field.Split('|').Select(ToInt).ToArray();
    }
}
