/// <summary>
/// Texts shown to the player.
/// </summary>
public class Words
{
    public static string BuySucess = "购买成功！";
    public static string Buyfail = "购买失败！";
    public static string NotEnoughGem = "钻石不足！";
}
