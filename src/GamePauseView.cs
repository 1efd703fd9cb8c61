/*
 * Each time it is enabled, fills the pause dialog with the chosen task's description, its coin
 * reward and its current progress. It also handles leaving or resuming the run. Progress for
 * score, coin and floor tasks comes from the live run model, and progress for accumulating tasks
 * comes from the task's own counter. Exit sends the run's results through a command, and resume
 * reverses the pause.
 */
using UnityEngine;

public class GamePauseView : View
{
    public UILabel MissionName;
    public UILabel MissionRewardNum;
    public UILabel MissionNeedNum;
    public UILabel MissionNowNum;

    void OnEnable()
    {
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            MissionName.text = "当前任务/" + ObjectManager.MyTaskModel.TaskChoice.SimpleDescription;

            MissionRewardNum.text = "任务奖励/" + ObjectManager.MyTaskModel.TaskChoice.RewardCoins;
            MissionRewardNum.text += "金币";
            string renwu = "当前完成/";
            // Pet and level tasks keep only the prefix, and unknown types replace the whole text
            // with dots. Fever and clear tasks read TimesCurrent through a cast to TaskAccumData.
            switch (ObjectManager.MyTaskModel.TaskChoice.LogType)
            {
                case LogRecordTypes.HaveScore: renwu += ObjectManager.MyLucasModel.Score.ToString() + "分"; break;
                case LogRecordTypes.HavePet: break;
                case LogRecordTypes.HaveLevel: break;
                case LogRecordTypes.HaveCoin: renwu += ObjectManager.MyLucasModel.Coin.ToString() + "金币"; break;
                case LogRecordTypes.HaveArrive: renwu += ObjectManager.MyLucasModel.PosLevel.ToString() + "层"; break;
                case LogRecordTypes.GetScore: renwu += ObjectManager.MyLucasModel.Score.ToString() + "分"; break;
                case LogRecordTypes.GetEnterFever: renwu += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString() + "次超级奖励"; break;
                case LogRecordTypes.GetCoin: renwu += ObjectManager.MyLucasModel.Coin.ToString() + "金币"; break;
                case LogRecordTypes.GetClear: renwu += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString() + "次通吃"; break;
                default: renwu = ".........."; break;
            }


            MissionNowNum.text = renwu;
        }
        else
        {
            MissionName.text = "当前无任务";
            MissionNowNum.text = string.Empty;
            MissionRewardNum.text = string.Empty;
        }
    }
    private void MyExitButton()
    {
        // Passes score, coin, experience, floor, fever count, beaten friends, clear count and
        // rescue count as strings, in this order.
        new JumpOverCommand().Excute(
            ObjectManager.MyLucasModel.Score.ToString(),
            ObjectManager.MyLucasModel.Coin.ToString(),
            ObjectManager.MyLucasModel.Exp.ToString(),
            ObjectManager.MyLucasModel.PosLevel.ToString(),
            AchiModel.EnterfeverTimes.ToString(),
            ObjectManager.MyFrdModel.GetFrdsBeatedList(),
            AchiModel.ClearTimes.ToString(),
            ObjectManager.MyLucasModel.RescuseTimes.ToString());
        ObjectManager.MyLucasModel.RescuseTimes = 0;//不管返回还是继续游戏，复活次数清零
    }

    private void MyGoOnButton()
    {
        new PauseJumpingCommand().Retrograde();
        transform.gameObject.SetActive(false);
        // Time resumes only when the rescue notice is not showing, so it stays frozen under that
        // dialog. The parent object must carry a NoticeView.
        if (!transform.parent.GetComponent<NoticeView>().RescueNoticView.gameObject.activeSelf)
        {
            Time.timeScale = 1;
        }
    }
}
