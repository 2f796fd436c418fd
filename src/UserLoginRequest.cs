/// <summary>
/// Login message tagged command 1, carrying credentials, language, and the client's version,
/// channel, device and os strings.
/// </summary>
public class UserLoginRequest  : CommBean
{
    public long sid;
    public string userName;
    public string passwd;
    public string otherName;
    public int lang;

    public string version;
    public string channel;
    public string device;
    public string os;

    public int command = 1;
}
