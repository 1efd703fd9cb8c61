/*
 * Base of the physical item models (platforms, springs, fans, ...) that ModelFactory builds by ID.
 */
public class PhyItemModel : Model
{
    public const string ModelName = "PhyItem";

    public PhyItemModel()
    {
        m_modelName = ModelName;
    }
}
