/*
 * A tutorial guide item.
 */
public class GuideModel : ItemModel
{
}
