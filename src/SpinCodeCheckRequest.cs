/// <summary>
/// Request message holding sid, uid and a code string, tagged command 103.
/// </summary>
public class SpinCodeCheckRequest: CommBean
{
    public long sid;
    public long uid;
    public string code;
    public int command = 103;
}
