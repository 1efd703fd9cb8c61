/*
 * An obstacle.
 */
public class ObstacleModel : PhyItemModel
{
}
