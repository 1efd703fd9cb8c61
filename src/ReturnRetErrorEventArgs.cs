/// <summary>
/// 服务器返回错误类型消息参数
/// </summary>
public class ReturnRetErrorEventArgs : NotifyArgs
{
    public ReturnRetErrorEventArgs()
    {
    }
    /// <summary>
    /// ErrorType.CheckRetType turns numeric server codes into RET_TYPE values, and Message() gives
    /// their text.
    /// </summary>
    public RET_TYPE RetType { get; set; }
    public string ItemID { get; set; }
}
