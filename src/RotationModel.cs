/*
 * A rotating platform.
 */
public class RotationModel : PhyItemModel
{
}
