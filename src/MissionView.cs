/*
 * The missions page: the player's daily tasks from TaskModel, and the achievements from AchiModel,
 * each row with its claim button once reached (the prize is diamonds).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the daily tasks as one text label and the achievements as reused rows, and asks the
/// achievement service for a prize when a reached, unclaimed row is clicked. Rows are named by
/// achievement ID, so a click finds its achievement by ID rather than by position. The page redraws
/// when the prize reply event arrives while it is shown.
/// </summary>
public class MissionView : View
{
    public UILabel TaskLabel;
    public UITable AchiTable;

    private List<UILabel> m_achiRows = new List<UILabel>();
    private GameObject m_achiPrefab;
    private bool m_hasRegist;

    private void OnEnable()
    {
        if (!m_hasRegist)
        {
            RegistEvent();
            m_hasRegist = true;
        }
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    public void SetData()
    {
        string tasks = string.Empty;
        // All task lines are joined into one label. Each line ends with a newline and is marked
        // done when TaskSucess is set.
        CommonTools.ApplyAllItem(ObjectManager.MyTaskModel.TaskList, delegate(TaskData task)
        {
            tasks += task.Description + "  +" + task.RewardCoins + (task.TaskSucess ? "  已完成" : string.Empty) + "\n";
        });
        TaskLabel.text = tasks;

        List<AchiData> achis = ObjectManager.MyAchiModel.AchiList;
        for (int i = 0; i < achis.Count; i++)
        {
            if (i == m_achiRows.Count)
            {
                if (m_achiPrefab == null)
                {
                    m_achiPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/AchiItem") as GameObject;
                }
                // A row is added only when the achievement list outgrows the rows already built,
                // and the rows after that are reused.
                GameObject row = NGUITools.AddChild(AchiTable.gameObject, m_achiPrefab);
                UIButtonMessage message = row.GetComponent<UIButtonMessage>();
                message.target = gameObject;
                message.functionName = "MyAchiButton";
                m_achiRows.Add(row.GetComponent<UILabel>());
            }
            AchiData achi = achis[i];
            m_achiRows[i].gameObject.name = achi.AchiID.ToString();
            // Claimed is tested before reached, so a collected achievement shows as claimed
            // whatever IsAchieve holds.
            m_achiRows[i].text = achi.Name + "  " + achi.Description + "  " + (achi.IsCollect ? "已领取" : achi.IsAchieve ? "领取" : "未完成");
        }
        AchiTable.repositionNow = true;
    }

    private void MyAchiButton(GameObject row)
    {
        AchiData achi = ObjectManager.MyAchiModel.AchiList.Find(item => item.AchiID.ToString() == row.name);
        // Clicks on rows not yet reached or already claimed send no request.
        if (achi != null && achi.IsAchieve && !achi.IsCollect)
        {
            ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.RecieveAchievementGiftAction, row.name);
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    private void RefreshHandle(NotifyArgs e)
    {
        // A hidden page is not redrawn here. OnEnable redraws it the next time it is shown, once
        // network data has loaded.
        if (gameObject.activeInHierarchy)
        {
            SetData();
        }
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), RefreshHandle);
    }
}
