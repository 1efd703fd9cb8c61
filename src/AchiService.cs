/*
 * Sends achievement and daily-task requests to the server's UserService and applies the replies to
 * the local models. Each public action converts its argument to a Hashtable, sends parameters["0"]
 * as a string under request key 0, registers a private response handler with that same string, and
 * then calls RequestAction. The handler receives the string back as ItemID, along with the reply
 * table and the result type. The handlers act only on RET_TYPE.SUCESS, and some of them update
 * MyAchiModel or MyTaskModel and raise a notify event for listeners.
 */
using System;
using System.Collections;
using System.Linq;
using Common;

/// <summary>
/// 成就数据服务类
/// </summary>
public class AchiService : Service
{
    public AchiService()
        : base()
    { }
    /// <summary>
    /// 完成成就
    /// </summary>
    /// <param name="obj"></param>
    public void CompleteAchievementAction(object obj)
    {
        // The argument must convert to a Hashtable that holds key "0"; if the key is missing,
        // ToString throws before any request is sent.
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        // The handler and its ID string are registered before RequestAction is called, so they are
        // already in place when the reply is dispatched.
        AddToResponeInvoker(CompleteAchiRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "finishAchieve", request, out responeHashtable);
    }
    /// <summary>
    /// 完成每日任务
    /// </summary>
    /// <param name="obj"></param>
    public void FinishTaskAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(FinishTaskRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "finishTask", request, out responeHashtable);
    }
    /// <summary>
    /// 领取成就礼包
    /// </summary>
    /// <param name="obj"></param>
    public void RecieveAchievementGiftAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(RecieveAchiGiftRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "getAchievePrize", request, out responeHashtable);
    }
    /// <summary>
    /// 删除每日任务
    /// </summary>
    /// <param name="obj"></param>
    public void DelTaskAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(DelTaskRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "delUnfinishedTask", request, out responeHashtable);
    }
    /// <summary>
    /// 删除一个任务
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void DelTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // A successful delete changes no local state here.
        if (theType == RET_TYPE.SUCESS)
        {
        }
    }
    /// <summary>
    /// 领取成就礼包响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void RecieveAchiGiftRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The collect command runs with the achievement ID string before the event is raised,
            // so listeners run after it has finished.
            CollectAchiCommand collect = new CollectAchiCommand();
            collect.Execute(ItemID);
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 完成每日任务响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void FinishTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // This marks the task currently held in TaskChoice as done, not a task looked up
                // by ItemID. Any exception is logged and not rethrown.
                ObjectManager.MyTaskModel.TaskOK(ObjectManager.MyTaskModel.TaskChoice);
            }
            catch (Exception e)
            {
                Common.CommonTrace.Log(e);
            }
        }
    }
    /// <summary>
    /// 完成成就响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void CompleteAchiRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // Entries are matched by comparing each AchiID's string form to ItemID, so AchiID 12
            // matches "12". SingleOrDefault throws if more than one entry matches.
            AchiData achiInfo = ObjectManager.MyAchiModel.AchiList.SingleOrDefault(delegate(AchiData item) { return item.AchiID.ToString() == ItemID; });
            achiInfo.IsAchieve = true;

            // The {0} placeholder in the localized template is replaced with the achievement's
            // SimpleName before the toast is shown.
            SceneManager.ShowToast("",CommonTools.LanguageEnumToContentString(LanguageType.AchiComplete_Name).Replace("{0}", achiInfo.SimpleName));

            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionCompleteAchievement.ToString(), getMsgResult);
        }
    }
    protected override void RegisterEventHandler()
    {
    }
}
