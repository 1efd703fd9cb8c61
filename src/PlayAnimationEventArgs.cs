/*
 * Event payload naming which Animation_Type to play.
 */
using UnityEngine;
/// <summary>
/// 游戏结算的动画类型
/// </summary>

public class PlayAnimationEventArgs : NotifyArgs
{
    public Animation_Type AnimationType;
}
