/*
 * A boost item (shield, super shoe, magnet, ...) of the given ItemTypes.
 */
public class BoostItemModel : ItemModel
{
    private ItemTypes m_type;

    public BoostItemModel(ItemTypes type)
    {
        m_type = type;
    }
}
