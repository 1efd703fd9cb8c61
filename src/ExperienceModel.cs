/*
 * An experience item.
 */
public class ExperienceModel : ItemModel
{
}
