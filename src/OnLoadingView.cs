/// <summary>
/// A View subclass that declares no members of its own.
/// </summary>
public class OnLoadingView : View
{
}
