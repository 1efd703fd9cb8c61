/// <summary>
/// 获得宠物消息
/// </summary>
public class GetAPetEventArgs : NotifyArgs
{
    /// <summary>
    /// The only payload field: the PetData of the obtained pet.
    /// </summary>
    public PetData ThePetData;
}
