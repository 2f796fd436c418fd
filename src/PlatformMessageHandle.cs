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

    public abstract void paynotify(bool b, int iapType, string order, int payType);
    public abstract void inputRewardNotify(bool arg0, string arg1);
    public abstract void DialogNotify(bool arg0, string arg1, string arg2);
    public abstract void checkNotify(bool b, int iapType, int payType, string order);
    public abstract void ADNotify(bool arg0, string arg1);
    public abstract void pinglunNotify(bool arg0, int resultID);
    public abstract void channelExitNotify(bool arg0, bool arg1);
    public abstract void restorePurchaseNotify(bool arg0, string arg1);
    public abstract void OfferWallNotify(bool arg0, int count);
}
