/*
 * View of a physical level item (platform, spring, ...); PhyItemArgs carries it as its target.
 */
public class PhyItemView : View
{
}
