/*
 * Logs analytics points. Every public method forwards to Collect, whose CallerMemberName parameter
 * makes the calling method's name the logged point name. The index is appended only when it is
 * zero or more. For example, CollectBuyItemPoint(3) logs "BuriedPoint CollectBuyItemPoint 3",
 * while parameterless methods pass the default -1 and log the name alone.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Analytics points: each Collect method writes its point to the log. IAPList and IAPRMBList hold
/// the product name and price of each IAPManager.IapType, in the enum's order.
/// </summary>
public class BuriedPoint
{
    /// <summary>
    /// The names are read from the enum when the class loads, so adding or reordering members
    /// shifts positions. IAPRMBList must stay aligned with it by index.
    /// </summary>
    public static string[] IAPList = System.Enum.GetNames(typeof(IAPManager.IapType));
    public static float[] IAPRMBList = { 0f, 1f, 5f, 60f, 120f, 6f, 6f, 30f, 1f, 6f, 8f, 7f, 6f, 2f, 6f, 0f };

    /// <summary>
    /// Any negative index prints exactly like no index at all.
    /// </summary>
    private static void Collect(int index = -1, [CallerMemberName] string point = "")
    {
        Debug.Log("BuriedPoint " + point + (index >= 0 ? " " + index : ""));
    }

    public static void CollectUniqueChangeCoinPoint() { Collect(); }
    public static void CollectChangeCoinPoint(int index) { Collect(index); }
    public static void CollectChangeCoinPoint1(int index) { Collect(index); }
    public static void CollectBuyItemPoint(int index) { Collect(index); }
    public static void CollectBuyItem1Point(int index) { Collect(index); }
    public static void CollectUniqueItemBuyerPoint() { Collect(); }
    public static void CollecBuyKeyPoint(int index) { Collect(index); }
    public static void CollecBuyKey1Point(int index) { Collect(index); }
    public static void CollectKeyBuyerPoint() { Collect(); }
    public static void CollectIAPPoint(int iapType) { Collect(iapType); }
    public static void CollectIAP1Point(int iapType) { Collect(iapType); }
    public static void Collect1LibaoPoint() { Collect(); }
    public static void Collect1Libao1Point() { Collect(); }
    public static void CollectCWLibaoPoint() { Collect(); }
    public static void CollectCWLibao1Point() { Collect(); }
    public static void CollectUniquePayingUser() { Collect(); }
    public static void CollectPoint_6libao() { Collect(); }
    public static void CollectPoint_7libao() { Collect(); }
    public static void CollectPoint_8libao() { Collect(); }
    public static void CollectPoint_1keylibao() { Collect(); }
    public static void CollectPoint_keylibao() { Collect(); }
}
