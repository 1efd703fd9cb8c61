/*
 * The game's small enums used across src: object registry names, log records, items, help pages,
 * gender, line breaks, text effects, background layers, sounds, shop goods, ads, animations and eggs.
 */

/// <summary>
/// ObjectManager 中数据对象的键名
/// </summary>
public enum MyObjectNames
{
    Planet,
    Lucas,
    Package,
    Friend,
    Achievement,
    Task,
}

/// <summary>
/// 成就与任务的记录类型
/// </summary>
public enum LogRecordTypes
{
    HaveScore,
    HaveCoin,
    HaveLevel,
    HavePet,
    HaveArrive,
    GetScore,
    GetCoin,
    GetClear,
    GetEnterFever,
}

/// <summary>
/// 道具与变身类型，名称对应界面上的图标对象
/// </summary>
public enum ItemTypes
{
    Shield = 1,
    SuperShoe,
    Magnet,
    AntiMagnet,
    IronBall,
    Rocket,
    Parachute,
    Ninja,
    Paratrooper,
    RocketMan,
    Magician,
    DeathWarrior,
}

/// <summary>
/// 帮助页类型
/// </summary>
public enum HelpType
{
    Prop = 0,
    Avatar = 1,
    Pet = 2,
}

public enum GenderTypes
{
    Male = 0,
    Female = 1,
}

/// <summary>
/// 断线类型
/// </summary>
public enum BreakTypes
{
    BreakNormalLine,
    BreakOwnLine,
    BreakFrdLine,
}

/// <summary>
/// 文字特效类型
/// </summary>
public enum EffectTypes
{
    EffectScore,
    EffectCoin,
    EffectBrkline,
}

/// <summary>
/// 背景层
/// </summary>
public enum BGLayer
{
    BG_Ground,
    BG_Island,
    BG_Block,
}

/// <summary>
/// 游戏音效
/// </summary>
public enum AudioTypes
{
    BreakLine,
}

/// <summary>
/// 商店商品类型（GoodsShopType）
/// </summary>
public enum ShopItemTypes
{
    Energy = 1,
    Diamond = 2,
    Money = 3,
    /// <summary>
    /// 宠物精华：精华商店的商品（与BuyItemType.Cream同值）
    /// </summary>
    Energy_Unlimit = 4,
}

/// <summary>
/// 购买商品类型（GoodsShopType）
/// </summary>
public enum BuyItemType
{
    Energy = 1,
    Diamond = 2,
    PolyCoin = 3,
    Cream = 4,
}

public enum ADType
{
}

public enum Animation_Type
{
}

public enum EggType
{
}
