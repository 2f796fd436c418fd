/// <summary>
/// The channel's switches.
/// </summary>
public class SwitchControl
{
    private static SwitchControl me;
    public static SwitchControl Instance
    {
        get
        {
            if (me == null)
            {
                // Created on first use. The switches keep these defaults until something sets
                // them.
                me = new SwitchControl();
            }
            return me;
        }
    }

    public bool bUse3rdPay = false;
    public bool bBuyKeyLimit = true;
}
