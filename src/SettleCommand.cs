/*
 * Settles a finished run: the score bonus (player level and avatar in use), the coin and exp
 * rewards (raised by the pet's rates) and the daily-task prize go into PackageModel; it detects a
 * new record, a level-up and a rank change (GameOverView's flags) and keeps the game-over screens'
 * data until ExitJumpingCommand shows them. Raises ActionSettleOver.
 */
using UnityEngine;

public class SettleCommand : Command
{
    /// <summary>
    /// 最近一局的结算数据
    /// </summary>
    public static SettleOverEventArgs LastSettle;
    /// <summary>
    /// 最近一局的排名变化，没有变化时为null
    /// </summary>
    public static RankChangeArgs LastRankChange;

    public void Execute(int score, int coin, int posLevel, float petExpRate, float petCoinRate, float levelRate, int taskPrize)
    {
        PackageModel pkg = ObjectManager.MyPkgModel;
        AvatarData avatar = pkg.GetChooseAvatar();
        int finalScore = (int)(score * (1 + levelRate + (avatar != null ? avatar.ScoreAdd : 0)));
        int coinReward = (int)(coin * (1 + petCoinRate));
        int expReward = (int)(ObjectManager.MyLucasModel.Exp * (1 + petExpRate));

        SettleOverEventArgs args = new SettleOverEventArgs();
        args.Score = finalScore.ToString();
        args.Coin = coinReward.ToString();
        args.Exp = expReward.ToString();
        args.Level = posLevel.ToString();
        // taskPrize: gameOver's flag that the daily tasks' chest is won; it pays the reward of the task finished in this run
        TaskData task = ObjectManager.MyTaskModel.TaskChoice;
        args.TaskRewardCoinNum = taskPrize != 0 && task != null && task.TaskSucess ? task.RewardCoins : 0;
        args.IsCoinDouble = petCoinRate;
        args.IsExpDouble = petExpRate;
        args.NewRecordScore = finalScore > pkg.Score;
        args.NewRecordLevel = posLevel > pkg.LevelHighest;
        if (args.NewRecordLevel)
        {
            pkg.LevelHighest = posLevel;
        }

        if (coinReward + args.TaskRewardCoinNum > 0)
        {
            pkg.AddCoin(coinReward + args.TaskRewardCoinNum);
        }
        int level = pkg.Level;
        pkg.AddExp(expReward);
        GameOverView.hasLevelUp = pkg.Level > level;
        args.LVUpPercent = (float)pkg.Exp / pkg.ExpNeed;

        LastRankChange = null;
        string rankEvent = NotifyEventTypes.EventRankChange.ToString();
        NotifyManager.AddEventHandler(rankEvent, RankChangeHandle);
        new AddScoreCommand().Execute(finalScore);
        NotifyManager.RemoveEventHandler(rankEvent, RankChangeHandle);
        GameOverView.hasRankChange = LastRankChange != null;

        LastSettle = args;
        RaiseEvent(NotifyEventTypes.ActionSettleOver.ToString(), args);
    }

    private static void RankChangeHandle(NotifyArgs e)
    {
        LastRankChange = e as RankChangeArgs;
    }
}
