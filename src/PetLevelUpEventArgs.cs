/// <summary>
/// 宠物升级消息
/// </summary>
public class PetLevelUpEventArgs : NotifyArgs
{
    /// <summary>
    /// The only payload field: the PetData of the pet that levelled up.
    /// </summary>
    public PetData ThePetData;
}
