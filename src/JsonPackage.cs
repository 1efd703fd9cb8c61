/*
 * JSON envelope whose Data string holds the real payload.
 */

/// <summary>
/// 网络数据包
/// </summary>
public class JsonPackage
{
    public string Data;
}
