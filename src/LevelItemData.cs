/*
 * The records of a level file that XMLHandler reads and writes, and that the per-level assets of
 * DataManager.cs hold: the placed physical items, and the items of the six categories with their odds
 * (all odds are the strings of the XML attributes). Object is the placed object in the editor; when
 * saving, positions are taken from it.
 */
using System;
using UnityEngine;

/// <summary>
/// 道具位置信息: the base of every item record.
/// </summary>
[Serializable]
public class ItemData
{
    public int ID;
    public float PosX;
    public float PosY;
    public int GroupNum;
    public int GroupInnerID;
    public GameObject Object;
}

/// <summary>
/// 变身道具
/// </summary>
[Serializable]
public class TransfigurationItemHoleData : ItemData
{
    public string SuperMushRoomOdd;
    public string LeopardCatOdd;
    public string BananaOdd;
    public string DragonFlayOdd;
    public string LeafOdd;
}

/// <summary>
/// 非变身道具
/// </summary>
[Serializable]
public class NonTransfigurationItemHoleData : ItemData
{
    public string ShieldOdd;
    public string ShoesOdd;
    public string RocketOdd;
    public string SteelBallOdd;
    public string ParachuteOdd;
    public string MagnetOdd;
    public string LimitationCivetCatsOdd;
    public string AntiMagnetOdd;
    public string AgingSuperMushroomOdd;
    public string AgingLeavesOdd;
    public string AgingHelicoptersOdd;
    public string AgingBananasOdd;
}

/// <summary>
/// 字母道具 (B, O, N, U, S and the bonus)
/// </summary>
[Serializable]
public class LetterItemHoleData : ItemData
{
    public string BOdd;
    public string OOdd;
    public string NOdd;
    public string UOdd;
    public string SOdd;
    public string BonusOdd;
}

/// <summary>
/// 积分/金币/经验道具: the odds of each kind, and of each amount within a kind.
/// </summary>
[Serializable]
public class GainItemHoleData : ItemData
{
    public string ScoreOdd;
    public string CoinOdd;
    public string ExpOdd;
    public ScoreOddData ScoreOdds;
    public CoinOddData CoinOdds;
    public ExpOddData ExpOdds;
}

[Serializable]
public class ScoreOddData
{
    public string OddScore5;
    public string OddScore10;
    public string OddScore25;
    public string OddScore35;
    public string OddScore50;
    public string OddScore100;
}

[Serializable]
public class CoinOddData
{
    public string OddCoin5;
    public string OddCoin10;
    public string OddCoin25;
    public string OddCoin35;
    public string OddCoin50;
    public string OddCoin100;
}

[Serializable]
public class ExpOddData
{
    public string OddExp5;
    public string OddExp10;
    public string OddExp25;
    public string OddExp35;
    public string OddExp50;
    public string OddExp100;
}

/// <summary>
/// 金币光环: a coin group; only ID and position are kept.
/// </summary>
[Serializable]
public class ItemGroupData : ItemData
{
}

/// <summary>
/// 引导标志: only ID and position are kept.
/// </summary>
[Serializable]
public class ItemGuideData : ItemData
{
}

/// <summary>
/// 物理道具 (地形点): a placed physical item.
/// </summary>
[Serializable]
public class PhysicalItemData
{
    public int ID;
    public float PosX;
    public float PosY;
    public int GroupNum;
    public int GroupInnerID;
    public GameObject Object;
}
