/*
 * Whether the player is buying diamonds in order to revive (read and reset by BuyService).
 */

/// <summary>
/// 复活状态
/// </summary>
public class ReviveState
{
    public static bool mRevive;
}
