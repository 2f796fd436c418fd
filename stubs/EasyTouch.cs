// Stand-in for EasyTouch, the touch-input plug-in: it only keeps whether input is enabled.
public class EasyTouch
{
    static bool enabled = true;

    public static void SetEnabled(bool enable)
    {
        enabled = enable;
    }

    public static bool GetEnabled()
    {
        return enabled;
    }
}
