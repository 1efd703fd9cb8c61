/*
 * A launcher.
 */
public class LauncherModel : PhyItemModel
{
}
