/*
 * A line that breaks.
 */
public class BreakableLineModel : PhyItemModel
{
}
