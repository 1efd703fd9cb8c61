/*
 * A group of items placed together (IDs 2007xxx).
 */
public class ItemGroupModel : ItemModel
{
}
