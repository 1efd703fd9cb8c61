/*
 * Base of the item models (boosts, letters, scores, coins, transforms, ...) that ModelFactory
 * builds by item ID: holds the item's level data.
 */
public class ItemModel : Model
{
    public const string ModelName = "Item";
    protected ItemData m_itemData;

    public ItemModel()
    {
        m_modelName = ModelName;
    }

    public void InitData(ItemData data)
    {
        m_itemData = data;
    }
}
