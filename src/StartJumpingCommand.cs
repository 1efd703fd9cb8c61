/*
 * Starts a run: keeps the chosen boosts, clears the last run's score (PlanetModel.Init), chooses the
 * run's daily task and goes to the MainGame scene.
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
        ObjectManager.MyPlanetModel.Init();
        new ChooseTaskCommand().Execute();
        GameManager.Instance.GotoState(GameManager.GameState.MainGame);
    }
}
