/*
 * View of a collectable level item (coin, letter, boost, ...); ItemArgs carries it as its target.
 */
public class ItemView : View
{
}
