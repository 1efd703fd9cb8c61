/*
 * One page of the screen history: the main state and its sub-page.
 */

/// <summary>
/// 页面记录
/// </summary>
public class FromPage
{
    public UIStatus UIState;
    public UIMainSubStatus SubUIState;
}
