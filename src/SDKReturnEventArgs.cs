/// <summary>
/// 调用SDK后返回
/// </summary>
public class SDKReturnEventArgs: NotifyArgs
{
    /// <summary>
    /// Holds the SDK result as one string; this class parses nothing.
    /// </summary>
    public string JsonResult;
}
