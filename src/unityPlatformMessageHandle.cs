/*
 * Receives platform callbacks and forwards them to the game's managers. InitSelf registers one
 * instance as the platform message handler, and a static flag makes later calls do nothing.
 * Payment and payment-check results both go to IAPManager.BuyIapResult and differ only in the last
 * flag. Ad, restore and offer wall results go to ADManager, IAPManager and whichever shop UI
 * manager exists. Channel exit quits only on a double confirmation.
 */
using UnityEngine;
using System;

public class unityPlatformMessageHandle : PlatformMessageHandle
{
    private static bool hasInit = false;
    public static void InitSelf()
    {
        if (!hasInit)
        {
            hasInit = true;
            PlatformMessageHandle.setInstance(new unityPlatformMessageHandle());
        }
    }

    /// <summary>
    /// A direct payment result is passed with false as the last argument.
    /// </summary>
    public override void paynotify(bool bResult, int iapType, string order, int payType)
    {
        IAPManager.Instance.BuyIapResult(bResult, iapType, order, payType, false);
    }

    /// <summary>
    /// Input reward, dialog and comment callbacks are accepted and ignored.
    /// </summary>
    public override void inputRewardNotify(bool arg0, string arg1)
    {
    }

	public override void DialogNotify(bool arg0, string arg1, string arg2)
	{
	}

	/// <summary>
	/// The platform gives payType before order, but BuyIapResult takes order first, so the two are
	/// swapped here and the last argument is true.
	/// </summary>
	public override void checkNotify(bool bResult, int iapType, int payType,string order)
	{
		IAPManager.Instance.BuyIapResult(bResult, iapType, order, payType, true);
	}
	
	public override void ADNotify(bool bResult, string adType)
	{
		// adType must be an integer string, or Int32.Parse throws.
		ADManager.Instance.advertisementResult(bResult, Int32.Parse(adType));
	}

	public override void pinglunNotify(bool arg0, int resultID)
	{
		
	}

    /// <summary>
    /// The application quits only when both flags are true; any other pair leaves the game running.
    /// </summary>
    public override void channelExitNotify(bool arg0, bool arg1)
    {
        if (arg0 && arg1)
        {
            Application.Quit();
        }
    }

    public override void restorePurchaseNotify(bool bResult, string state)
    {
        IAPManager.Instance.RestorePurchaseResult(bResult, state);
    }

    /// <summary>
    /// UIManager is tried first and the main-scene UI manager second; if neither exists the result
    /// is dropped.
    /// </summary>
    public override void OfferWallNotify(bool bResult, int count)
    {
        if (UIManager.Instance != null)
        {
            UIManager.Instance.shop.OfferWallNotify(bResult, count);
        }
        else if (UIManagerForMainScene.Instance != null)
        {
            UIManagerForMainScene.Instance.shop.OfferWallNotify(bResult, count);
        }
    }
	
}
