/*
 * A transform item turning the player into the given ItemTypes form.
 */
public class TransformModel : ItemModel
{
    private ItemTypes m_type;

    public TransformModel(ItemTypes type)
    {
        m_type = type;
    }
}
