/*
 * One queued job of CoroutineManager: the action number, whether to pop, and four string values.
 */

/// <summary>
/// 协程任务
/// </summary>
public class CoroutineWork
{
    public int Action;
    public bool Pop;
    public string Value1;
    public string Value2;
    public string Value3;
    public string Value4;
}
