using System;

/// <summary>
/// 事件参数基类
/// </summary>
public abstract class NotifyArgs : EventArgs
{
}
