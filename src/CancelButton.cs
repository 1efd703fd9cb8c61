/*
 * The cancel callback of a popup, twin of OKButton (UIConstNumber.cs).
 */

/// <summary>
/// 全局弹出界面的取消按钮
/// </summary>
public delegate void CancelButton();
