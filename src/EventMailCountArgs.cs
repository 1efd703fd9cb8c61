/*
 * Carries the mail count as one integer, with no other data.
 */
using UnityEngine;

/// <summary>
/// 邮件数目变化消息
/// </summary>
public class EventMailCountArgs : NotifyArgs
{
    public int mailCount;
}
