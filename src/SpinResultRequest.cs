/// <summary>
/// Request message tagged command 102, carrying sid, uid and an other string.
/// </summary>
public class SpinResultRequest : CommBean
{
    public long sid;
    public long uid;
    public string other;
    public int command = 102;
}
