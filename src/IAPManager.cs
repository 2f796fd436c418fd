/*
 * Runs one in-app purchase at a time through PlatformInterface. BuyIap gets an order id, from
 * NetManager when online or "0" offline, and starts payment. BuyIapResult handles the outcome: it
 * fires callbacks, reports the order and clears the busy state. currIapType and currOrderId carry
 * the state between the two calls, and while currIapType is not None new purchases are ignored.
 * Restore follows the same pattern with one stored callback, and the class is a lazily created
 * singleton, not a component.
 */
using UnityEngine;
using System.Collections.Generic;

public class IAPManager {

    public enum PayType
    {
        PAYCODE_UNKNOWN,
        PAYCODE_MM,
        PAYCODE_10086,
        PAYCODE_10010,
        PAYCODE_UNICOM_GAME_CENTER,
        PAYCODE_10000,
        PAYCODE_189,
        PAYCODE_ZHIFUBAO,   //支付宝
        PAYCODE_WEIXIN,     //微信
        PAYCODE_NETWORK     //联网
    };

    public enum IapType
    {
        None,
        DelAD_RMB1,

        BuyGem_RMB5,
        BuyGem_RMB60,
        BuyGem_RMB120,

        Prop_wall_RMB6,
        Prop_push_RMB6,
        Prop_wallAndPush_RMB30,

        Gift_RMB1,
        Gift_CW,
        Gift8zhe,
        Gift7zhe,
        Gift6zhe,
        Key2,
        GiftKeys,
        Max
    }

    public static int clickCount = 1;
    public static int _payType = -1;
    public static float _apiRate = 1.2f;

    /// <summary>
    /// Fired for every accepted success, including those confirmed with bCheckOrder.
    /// </summary>
    public delegate void OnBuyIapSucess(IapType type);
    public OnBuyIapSucess onBuyIapSucessResult;

    /// <summary>
    /// Fired only for successes where bCheckOrder is set.
    /// </summary>
    public delegate void onCherkOrderEvent(IapType type);
    public onCherkOrderEvent onCherkOrderResult;

    private static IAPManager me;
    public static IAPManager Instance
    {
        get
        {
            if (me == null)
            {
                me = new IAPManager();
            }
            return me;
        }
    }

    private IapType currIapType = IapType.None;
    private string currOrderId = string.Empty;

    /// <summary>
    /// Holds the callback from the latest BuyIap for each type; entries are not removed after use.
    /// </summary>
    private Dictionary<IapType, System.Action> callbackMap = new Dictionary<IapType, System.Action>();

    public void BuyIap(IapType type, System.Action callback)
    {
        // Analytics are recorded before the busy check, so a refused attempt still counts.
        BuriedPoint.CollectIAPPoint((int)type);
        if (type == IapType.Gift_RMB1)
        {
            BuriedPoint.Collect1LibaoPoint();
        }
        else if (type == IapType.Gift_CW)
        {
            BuriedPoint.CollectCWLibaoPoint();
        }
        // A purchase is already in progress, so this request and its callback are dropped.
        if (currIapType != IapType.None)
        {
            return;
        }
        callbackMap[type] = callback;

        int curOrderLen = PlatformInterface.getInstance().orderIdLen();

        if (NetManager.Instance.NetConnected)
        {
            // The product and price lists are indexed by the type's integer value. Payment, and
            // the busy state, start only when the server returns an id.
            NetManager.Instance.OrderId(type, BuriedPoint.IAPList[(int)type],
                BuriedPoint.IAPRMBList[(int)type], curOrderLen,
                (orderId) =>
                {
                    currOrderId = orderId;
                    currIapType = type;
                    PlatformInterface.getInstance().pay((int)type, currOrderId, 0);
                });
        }
        else
        {
            currIapType = type;
            // Offline orders use the id "0".
            currOrderId = "0";
            PlatformInterface.getInstance().pay((int)type, currOrderId, 0);
        }
    }

    public void CheckOrder()
    {
        PlatformInterface.getInstance().CheckOrder();
    }

    public void BuyIapResult(bool bResult, int iapType, string order, int payType, bool bCheckOrder = false)
    {
        if (bResult)
        {
            // Outside an order check, a success for a different type is ignored and leaves the
            // current purchase busy.
            if (bCheckOrder || iapType == (int)currIapType)
            {
                Tooltip.Instance.ShowEasyTip(Words.BuySucess);
                _payType = payType;
                if (onBuyIapSucessResult != null)
                {
                    onBuyIapSucessResult((IapType)iapType);
                }

                if (bCheckOrder)
                {
                    if (onCherkOrderResult != null)
                    {
                        onCherkOrderResult((IapType)iapType);
                    }
                }
                else
                {
                    // Normal purchases run the callback that BuyIap stored for this type.
                    if (callbackMap.ContainsKey((IapType)iapType))
                    {
                        System.Action callback = callbackMap[(IapType)iapType];
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                }

                // Reports currOrderId, the id stored by BuyIap, not the order argument.
                NetManager.Instance.OrderResult(currOrderId);

                //统计用户
                BuriedPoint.CollectUniquePayingUser();

                BuriedPoint.CollectIAP1Point(iapType);
                if (iapType == (int)IapType.Gift_RMB1)
                {
                    BuriedPoint.Collect1Libao1Point();
                }
                else if (iapType == (int)IapType.Gift_CW)
                {
                    BuriedPoint.CollectCWLibao1Point();
                }
                else if (iapType == (int)IapType.Gift6zhe)
                {
                    BuriedPoint.CollectPoint_6libao();
                }
                else if (iapType == (int)IapType.Gift7zhe)
                {
                    BuriedPoint.CollectPoint_7libao();
                }
                else if (iapType == (int)IapType.Gift8zhe)
                {
                    BuriedPoint.CollectPoint_8libao();
                }
                else if (iapType == (int)IapType.Key2)
                {
                    BuriedPoint.CollectPoint_1keylibao();
                }
                else if (iapType == (int)IapType.GiftKeys)
                {
                    BuriedPoint.CollectPoint_keylibao();
                }

                //回归基地-switch
                currOrderId = string.Empty;
                currIapType = IapType.None;
            }
        }
        else
        {
            Tooltip.Instance.ShowEasyTip(Words.Buyfail);
            Debug.LogWarning("BuyIap  failed!   reason=" + order);
            // Any failure frees the purchase slot, whatever its type.
            currOrderId = string.Empty;
            currIapType = IapType.None;
        }
    }

    System.Action restorePurchaseCB;
    public void RestorePurchase(System.Action callback)
    {
        restorePurchaseCB = callback;
        PlatformInterface.getInstance().restorePurchase();
    }

    public void RestorePurchaseResult(bool bResult, string state)
    {
        // Success needs both bResult and state "1"; the callback stays stored after it runs.
        if (bResult && state=="1")
        {
            if (restorePurchaseCB != null)
            {
                restorePurchaseCB();
            }
            Tooltip.Instance.ShowEasyTip("恢复成功!");
        }
        else
        {
            Tooltip.Instance.ShowEasyTip("恢复失败");
            Debug.LogWarning("RestorePurchaseResult  failed!   reason=");
        }
    }
}
