/*
 * Leaves the run: back to OutsideScene, where the game-over view shows the settled run
 * (SettleCommand's data handed to the counting and rank-change screens).
 */
public class ExitJumpingCommand : Command
{
    public void Execute()
    {
        GameManager.Instance.GotoState(GameManager.GameState.OutsideScene, ShowGameOver);
    }

    private static void ShowGameOver()
    {
        SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        GameOverView view = UnityEngine.Object.FindObjectOfType<GameOverView>();
        if (view == null || SettleCommand.LastSettle == null)
        {
            return;
        }
        if (SettleCommand.LastRankChange != null)
        {
            view.GameOverRankChangeView.SetData(SettleCommand.LastRankChange);
        }
        view.GameOverCounttingView.SetData(SettleCommand.LastSettle);
    }
}
