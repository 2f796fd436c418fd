/// <summary>
/// Reply tagged command 102, carrying arrays of item ids, codes and others.
/// </summary>
public class SpinResultResponse : CommBean
{
    public int[] itemIds;
    public string[] codes;
    public string[] others;
    public int command = 102;
}
