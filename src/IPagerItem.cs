/*
 * An item of a paged list, handed to PageItemSelectedHandler.
 */
public interface IPagerItem
{
}
