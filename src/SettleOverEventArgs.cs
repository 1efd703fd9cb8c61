/*
 * Settlement-screen payload. Score, coin, exp and level are strings, task reward coins are an int,
 * both multipliers and the level-up progress are floats, and two flags mark new records.
 */
using UnityEngine;
/// <summary>
///  游戏结算时参数  全部改成 string 出于服务器传过来的数据考虑
/// </summary>

public class SettleOverEventArgs : NotifyArgs
{
    //游戏结算界面 分数 金币 经验
    public string Score;
    public string Coin;
    public string Exp;
    public string Level;
    /// <summary>
    /// 任务奖励的金币数目
    /// </summary>
    public int TaskRewardCoinNum;
    /// <summary>
    /// 金币是否加倍-给上限
    /// </summary>
    public float IsCoinDouble;
    /// <summary>
    /// 经验加倍-给上限
    /// </summary>
    public float IsExpDouble;

    /// <summary>
    /// 距离下次升级的百分比
    /// </summary>
    public float LVUpPercent;
    //是否新纪录
    public bool NewRecordLevel;//最高等级
    public bool NewRecordScore;//最高分数
}
