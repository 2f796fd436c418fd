/// <summary>
/// Login reply tagged command 1, returning uid, sid, server time and account names.
/// </summary>
public class UserLoginResponse : CommBean
{
    public long uid;
    public long sid;
    public long servertime;
    public string userName;
    public string passwd;
    public string otherName;
    public int    command = 1;
}
