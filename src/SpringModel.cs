/*
 * A spring (normal or super).
 */
public class SpringModel : PhyItemModel
{
}
