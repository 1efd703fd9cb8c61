/*
 * Runs queued network actions strictly one at a time, in the order they were added.
 * MyStartCoroutine appends a work item, and FixedUpdate starts the head item only while no job is
 * running. The coroutine starts a thread-service action, waits each frame until the service's
 * return type leaves SUSPEND, raises a result event, and then dequeues the item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameNet.GameNetController;

public class CoroutineManager : View
{
    /// <summary>
    /// Assigned in Awake; stays null until an instance has woken.
    /// </summary>
    static CoroutineManager _instance;
    /// <summary>
    /// Index 0 is the running or next job and is removed only after it completes, so items stay in
    /// insertion order.
    /// </summary>
    List<CoroutineWork> m_works = new List<CoroutineWork>();
    /// <summary>
    /// Stays true from DoJob until the coroutine ends, so FixedUpdate does not start the head job
    /// again on every physics step.
    /// </summary>
    bool m_isJobDoing;
    public static CoroutineManager Instance
    {
        get { return _instance; }
    }
    void FixedUpdate()
    {
        if (m_works.Count > 0 && !m_isJobDoing)
        {
            DoJob(m_works[0]);
        }
    }
    void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// Null values become empty strings. pop selects ThreadStartWithLoading instead of ThreadStart.
    /// </summary>
    public void MyStartCoroutine(int actionName,bool pop = true,string value1 = null, string value2 = null, string value3 = null, string value4 = null )
    {
        if (value1 == null)
            value1 = string.Empty;
        if (value2 == null)
            value2 = string.Empty;
        if (value3 == null)
            value3 = string.Empty;
        if (value3 == null)
            value3 = string.Empty;
        if (value4 == null)
            value4 = string.Empty;
        m_works.Add(new CoroutineWork()
            {
                Action = actionName,
                Pop = pop,
                Value1 = value1,
                Value2 = value2,
                Value3 = value3,
                Value4 = value4
            });
    }
    void DoJob(CoroutineWork theWork)
    {
        m_isJobDoing = true;
        StartCoroutine(ActionCoroutine(theWork.Action, theWork.Value1, theWork.Value2, theWork.Value3, theWork.Value4, theWork.Pop));
    }

    IEnumerator ActionCoroutine(int actionName,string value1,string value2, string value3, string value4,bool pop)
    {
        // If the service already reports SUSPEND, the job is neither started nor removed, so the
        // next FixedUpdate retries the same head item.
        if (GameNetThreadServiceManager.Instance.ThreadReturnType_Savety == RET_TYPE.SUSPEND)
        {
            m_isJobDoing = false;
        }
        else
        {
            if (pop)
                GameNetThreadServiceManager.Instance.ThreadStartWithLoading(actionName, value1, value2, value3, value4);
            else
                GameNetThreadServiceManager.Instance.ThreadStart(actionName, value1, value2, value3, value4);
            while (GameNetThreadServiceManager.Instance.ThreadReturnType_Savety == RET_TYPE.SUSPEND)
            {
                yield return null;
            }
            RET_TYPE theType = GameNetThreadServiceManager.Instance.ThreadReturnType_Savety;
            CheckRetSucess(actionName, theType);
            // The head is still this job, because new work is only appended.
            m_works.RemoveAt(0);
            m_isJobDoing = false;
        }
    }

    void CheckRetSucess(int actionName, RET_TYPE theType)
    {
        ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
        args.RetType = theType;
        // Only the world rank list action raises an event; other actions finish without a
        // notification.
        switch (actionName)
        {
            case GameNetThreadServiceManager.ACTION_GET_GATE_SERVER_WORLD_RANK_PLAYER_LIST:
                RaiseEvent(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), args);
                break;
        }
    }
}
