/// <summary>
/// Receives the native platform's answers. The game registers one instance with setInstance, and
/// the platform hands each answer to the registered instance.
/// </summary>
public abstract class PlatformMessageHandle
{
    private static PlatformMessageHandle instance;

    public static void setInstance(PlatformMessageHandle handle)
    {
        instance = handle;
    }

    public static PlatformMessageHandle getInstance()
    {
        return instance;
    }

    public abstract void paynotify(bool bResult, int iapType, string order, int payType);
    public abstract void inputRewardNotify(bool arg0, string arg1);
    public abstract void DialogNotify(bool arg0, string arg1, string arg2);
    public abstract void checkNotify(bool bResult, int iapType, int payType, string order);
    public abstract void ADNotify(bool bResult, string adType);
    public abstract void pinglunNotify(bool arg0, int resultID);
    public abstract void channelExitNotify(bool arg0, bool arg1);
    public abstract void restorePurchaseNotify(bool bResult, string state);
    public abstract void OfferWallNotify(bool bResult, int count);
}
