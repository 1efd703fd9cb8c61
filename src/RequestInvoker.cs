/*
 * Queues thread-start requests from any thread and launches them from the main loop. Add stores
 * the starter, handler and parameter under a lock. DO, called each frame by UnityInvokeRunScript,
 * passes every queued request to its StartThread delegate and then empties the queue.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;

public struct RequestHandlerData
{
    public StartThread StartThread
    {
        get;
        set;
    }
    public ParameterizedThreadStart RequestHandle
    {
        get;
        set;
    }
    public object Values
    {
        get;
        set;
    }
}
public class RequestInvoker
{
    private bool IsQueuePrecessing;
    private static RequestInvoker m_instance = null;
    private Queue<RequestHandlerData> m_works = new Queue<RequestHandlerData>();

    public RequestInvoker()
    {

    }
    public static RequestInvoker Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RequestInvoker();
            }
            return RequestInvoker.m_instance;
        }
    }
    public void Add(StartThread ThreadHandler, ParameterizedThreadStart commondResponseHandle,object mparams)
    {

        lock (m_works)
        {
            m_works.Enqueue(
               new RequestHandlerData
               {
                   RequestHandle = commondResponseHandle,
                   StartThread = ThreadHandler,
                   Values = mparams,
               }
           );
        }
    }
    public void DO()
    {

        // An empty queue skips the lock entirely.
        if (!IsQueuePrecessing && m_works.Count > 0)
        {

            IsQueuePrecessing = true;
            // Holding the lock through the loop and the Clear makes Add on other threads wait, so
            // no request can be enqueued between running the batch and clearing it.
            lock (m_works)
            {
                foreach (RequestHandlerData theWork in m_works)
                {
                    try
                    {
                        // A throwing starter is logged and the rest of the batch still runs.
                        theWork.StartThread(theWork.RequestHandle, theWork.Values);
                    }
                    catch (System.Exception e)
                    {
                        UnityEngine.Debug.Log(e);
                    }
                }
                m_works.Clear();
            }


            IsQueuePrecessing = false;

        }
    }
}
