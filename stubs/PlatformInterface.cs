// Stand-in for the native platform SDK (billing, ads, channel exit, Facebook, offer wall). It
// answers through PlatformMessageHandle's registered instance, as the native side's messages do.
// Billing answers unpaid, restore finds nothing, the offer wall pays nothing and no order is
// pending, so an order check sends nothing: only a test's own call sets the fields that change
// that.
using UnityEngine;

public class PlatformInterface
{
    private static PlatformInterface me;
    public static PlatformInterface getInstance()
    {
        if (me == null)
        {
            me = new PlatformInterface();
        }
        return me;
    }

    public bool channelExitSupported;
    public bool billingPaid;
    public bool restoreFound;
    public int offerWallCount;
    public int pendingOrderIapType;

    public bool isChannelExit()
    {
        return channelExitSupported;
    }

    public void channelExit()
    {
        PlatformMessageHandle.getInstance().channelExitNotify(true, true);
    }

    public void fbFansLike()
    {
        Debug.Log("PlatformInterface: fbFansLike");
    }

    public void fbIniteFriends()
    {
        Debug.Log("PlatformInterface: fbIniteFriends");
    }

    public int orderIdLen()
    {
        return 16;
    }

    public void pay(int iapType, string orderId, int payType)
    {
        Debug.Log("PlatformInterface: pay " + (IAPManager.IapType)iapType + " order " + orderId);
        PlatformMessageHandle.getInstance().paynotify(billingPaid, iapType, billingPaid ? orderId : "not paid", payType);
    }

    public void CheckOrder()
    {
        if (pendingOrderIapType == (int)IAPManager.IapType.None)
        {
            return;
        }
        PlatformMessageHandle.getInstance().checkNotify(true, pendingOrderIapType, 0, "pending");
        pendingOrderIapType = (int)IAPManager.IapType.None;
    }

    public void restorePurchase()
    {
        PlatformMessageHandle.getInstance().restorePurchaseNotify(true, restoreFound ? "1" : "0");
    }

    public void OfferWall()
    {
        PlatformMessageHandle.getInstance().OfferWallNotify(offerWallCount > 0, offerWallCount);
    }

    /// <summary>
    /// Shows an ad, which is watched to the end.
    /// </summary>
    public void showAD(int adType)
    {
        Debug.Log("PlatformInterface: ad " + (ADManager.ADType)adType);
        PlatformMessageHandle.getInstance().ADNotify(true, adType.ToString());
    }
}
