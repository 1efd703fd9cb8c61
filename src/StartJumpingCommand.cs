/*
 * Starts a run: keeps the chosen boosts and goes to the MainGame scene.
 */
public class StartJumpingCommand : Command
{
    /// <summary>
    /// 本局选择的道具
    /// </summary>
    public static ChooseData CurrentChoose;

    public void Execute(ChooseData data)
    {
        CurrentChoose = data;
        GameManager.Instance.GotoState(GameManager.GameState.MainGame);
    }
}
