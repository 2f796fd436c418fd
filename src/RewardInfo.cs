/// <summary>
/// One reward: type 1 is coins, type 6 is gems.
/// </summary>
public class RewardInfo
{
    public int type;
    public int count;
}
