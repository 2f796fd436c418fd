/*
 * Shows ads through the platform by type number, from a single lazily created instance. For a
 * rewarded request, the callback is kept per type until advertisementResult receives the
 * platform's answer. That callback runs only on success, and only once.
 */
using System.Collections.Generic;

/// <summary>
/// Shows interstitial ads, and rewarded ads whose callback runs once the ad was watched.
/// </summary>
public class ADManager
{
    public enum ADType
    {
        Interstitial,
        FromShopCoinPage,
        FromShopGemPage,
    }

    private static ADManager me;
    public static ADManager Instance
    {
        get
        {
            if (me == null)
            {
                me = new ADManager();
            }
            return me;
        }
    }

    private Dictionary<ADType, System.Action> callbackMap = new Dictionary<ADType, System.Action>();

    public void advertise()
    {
        // Bought remove-ads stops the interstitials; rewarded ads stay.
        if (SaveDataManager.Instance._dataManager.ADCanceled == 1)
        {
            return;
        }
        PlatformInterface.getInstance().showAD((int)ADType.Interstitial);
    }

    public void advertisement(ADType type, System.Action callback)
    {
        // If the same type is asked again before its result arrives, the new callback replaces the
        // old one, so only the latest runs.
        callbackMap[type] = callback;
        PlatformInterface.getInstance().showAD((int)type);
    }

    public void advertisementResult(bool bResult, int type)
    {
        System.Action callback;
        if (bResult && callbackMap.TryGetValue((ADType)type, out callback))
        {
            // The callback is removed before it runs, so a second success for that type finds
            // nothing to pay. After a failure, the callback stays stored.
            callbackMap.Remove((ADType)type);
            callback();
        }
    }
}
