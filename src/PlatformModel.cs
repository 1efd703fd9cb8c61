/*
 * A platform.
 */
public class PlatformModel : PhyItemModel
{
}
