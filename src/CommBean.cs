/// <summary>
/// Base of the request and response beans exchanged with the game server.
/// </summary>
public class CommBean
{
}
