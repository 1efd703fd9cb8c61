/*
 * A score item (100 to 900 points).
 */
public class ScoreModel : ItemModel
{
}
