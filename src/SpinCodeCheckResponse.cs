/// <summary>
/// Reply tagged command 103, carrying only an integer result.
/// </summary>
public class SpinCodeCheckResponse : CommBean
{
    public int result;
    public int command = 103;
}
