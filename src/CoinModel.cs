/*
 * A coin item (1 to 9 coins).
 */
public class CoinModel : ItemModel
{
}
