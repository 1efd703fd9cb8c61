/*
 * Collects server-response callbacks, possibly from worker threads, and runs them on the main
 * loop. Add enqueues the handler with its item id, request table and result code under a lock. DO,
 * called each frame by UnityInvokeRunScript, runs the whole queue in order and clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//处理回调函数的结构体
public struct ResponeHandlerData
{
    public ResponeHandle ResponeHandle
    {
        get;
        set;
    }
    public RET_TYPE NetRET
    {
        get;
        set;
    }
    public string ItemID
    {
        get;
        set;
    }
    public Hashtable RequestHT
    {
        get;
        set;
    }
}
/// <summary>
/// 用于处理接口之后的回调函数，类似于NGUI的Invoke，用于每一frame调用
/// </summary>
public class ResponeInvoker
{
    #region Instances

    private bool IsQueuePrecessing;
    private static ResponeInvoker m_instance = null;
    private Queue<ResponeHandlerData> m_works = new Queue<ResponeHandlerData>();

    #endregion

    #region Constructed function

    public ResponeInvoker()
    {

    }

    #endregion

    #region Property
    public static ResponeInvoker Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ResponeInvoker();
            }
            return ResponeInvoker.m_instance;
        }
    }
    #endregion
    #region public functions
    /// <summary>
    /// 放入回调函数，在Update每一个Frame进行调用
    /// </summary>

    public void Add(ResponeHandle commondResponseHandle, string ItemID = "", Hashtable RequestHT = null, RET_TYPE theType = RET_TYPE.SUSPEND)
    {
        // Defaults are an empty item id, a null table and RET_TYPE.SUSPEND when the caller passes
        // only the handler.
        lock (m_works)
        {
            try
            {
                m_works.Enqueue(
                              new ResponeHandlerData
                              {
                                  ResponeHandle = commondResponseHandle,
                                  ItemID = ItemID,
                                  RequestHT = RequestHT,
                                  NetRET = theType,
                              }
                          );
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
    }
    public void DO()
    {

        if (!IsQueuePrecessing && m_works.Count > 0)
        {

            IsQueuePrecessing = true;
            lock (m_works)
            {
                // The lock is held for the whole batch, so items added from other threads during
                // it wait and run on the next call instead of being cleared unrun.
                foreach (ResponeHandlerData theWork in m_works)
                {
                    try
                    {
                        // Entries with a null handler are dropped without their error code being
                        // shown.
                        if (theWork.ResponeHandle != null)
                        {
                            // The result code goes to RequestExceptionCommand before the handler
                            // runs; an exception from either is logged and the loop moves on.
                            RequestExceptionCommand.ShowException(theWork.NetRET);
                            theWork.ResponeHandle(theWork.ItemID, theWork.RequestHT, theWork.NetRET);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }
                }
                m_works.Clear();
            }

            IsQueuePrecessing = false;
        }
    }
    #endregion
}
