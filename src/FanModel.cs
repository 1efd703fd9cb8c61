/*
 * A fan.
 */
public class FanModel : PhyItemModel
{
}
