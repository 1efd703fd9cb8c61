/// <summary>
/// Energy change args.
/// </summary>
public class UIEnergyCountClickArgs : NotifyArgs
{
    /// <summary>
    /// A plain int; this class sets no unit or range for it.
    /// </summary>
    public int Time;
}
