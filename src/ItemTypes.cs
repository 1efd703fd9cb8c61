/// <summary>
/// 道具类型
/// </summary>
public enum MyItemType
{
    /// <summary>
    /// The type numbering starts at 1, so a zero-initialized MyItemType matches no member.
    /// </summary>
    EffectItem = 1,
    Letter = 2,
    Score = 3,
    Coin = 4,
    Exp = 5,
    /// <summary>
    /// Guider is 8 here but 9 in MyPhysicalItemType, so the two enums' values are not
    /// interchangeable.
    /// </summary>
    NormalItem = 6,
    CoinGroup = 7,
    Guider = 8,
}
public enum MyItemCoinType
{
    /// <summary>
    /// Coin5 is 1 and Coin100 is 6. The number in each name is not the member's value.
    /// </summary>
    Coin5 = 1,
    Coin10,
    Coin25,
    Coin35,
    Coin50,
    Coin100,
}
public enum MyItemEffectItemType
{
    Shield = 1,
    Shoes,
    Magnet,
    AntiMagnet,
    SteelBall,
    Rocket,
    Parachute,
    AgingSuperMushroom,
    LimitationCivetCats,
    AgingBananas,
    AgingLeaves,
    AgingHelicopters,
}
public enum MyItemExpType
{
    /// <summary>
    /// These follow the same pattern as the coin subtypes: six members valued 1 to 6.
    /// </summary>
    Exp5 = 1,
    Exp10,
    Exp25,
    Exp35,
    Exp50,
    Exp100,
}
public enum MyItemLetterType
{
    /// <summary>
    /// Since A is 1, each letter's value is its alphabet position, so Z is 26 and Bouns is 27.
    /// </summary>
    A = 1,
    B,
    C,
    D,
    E,
    F,
    G,
    H,
    I,
    J,
    K,
    L,
    M,
    N,
    O,
    P,
    Q,
    R,
    S,
    T,
    U,
    V,
    W,
    X,
    Y,
    Z,
    Bouns,
}
public enum MyItemNormalItemType
{
    MushRoom = 1,
    LeopardCat,
    Leaf,
    Banana,
    DragonFlay,
}
public enum MyItemScoreType
{
    /// <summary>
    /// Score5 to Score100 repeat the coin and exp layout, with values 1 to 6 in the same order.
    /// </summary>
    Score5 = 1,
    Score10,
    Score25,
    Score35,
    Score50,
    Score100,
}
/// <summary>
/// 物理物件类型
/// </summary>
public enum MyPhysicalItemType
{
    /// <summary>
    /// Values 1 to 6 share both names and numbers with ObjectType. At 7 the enums split: here it is
    /// TanPian, and in ObjectType it is Item.
    /// </summary>
    PlatformNormal = 1,
    PlatformRotating = 2,
    Obstacle = 3,
    Emitter = 4,
    LongitudinalWind = 5,
    HorizontalWind = 6,
    TanPian = 7,
    BreakableLine = 8,
    Guider = 9,
}
public enum MyPhysicalItemEmitterType
{
    CloudsUp = 1,
    CloudsTheUpperLeft,
    CloudsTheUpperRight,
    CloudsRight,
    CloudsLeft,
    CloudsDown,
    CloudsTheDownRight,
    CloudsTheDownLeft,
}
public enum MyPhysicalItemGuider
{
    Click = 1,
    TiltLeft,
    TiltRight,
    Clear,
}
public enum MyPhysicalItemHorizontalWindType
{
    LeftCrossWind = 1,
    RightCrossWind,
    HorizontalWind3,
}
public enum MyPhysicalItemLongitudinalWindType
{
    LongitudinalWind = 1,
    LongitudinalWind2,
    LongitudinalWind3,
}
public enum MyPhysicalItemNormalPlateFormType
{
    /// <summary>
    /// Members 1–4 and 5–8 repeat the same suffixes, 1Ge, 2Ge, 3Ge and 5Ge, in the same order.
    /// </summary>
    BuKePoSui1Ge = 1,
    BuKePoSui2Ge,
    BuKePoSui3Ge,
    BuKePoSui5Ge,
    KePoSui1Ge,
    KePoSui2Ge,
    KePoSui3Ge,
    KePoSui5Ge,
}
public enum MyPhysicalItemObstacleType
{
    Obstacle1 = 1,
    Obstacle2,
    Obstacle3,
}
public enum MyPhysicalItemRotatingPlateFormType
{
    Seesaw2Ge = 1,
    Seesaw3Ge,
    RotatingPlateForm3,
}
public enum MyPhysicalItemTanPianType
{
    /// <summary>
    /// Values 1–8 repeat the platform pattern with a TanPian prefix. From TanPian14 to TanPian24,
    /// the number in the name equals the member's value.
    /// </summary>
    TanPianBuKePoSui1Ge = 1,
    TanPianBuKePoSui2Ge,
    TanPianBuKePoSui3Ge,
    TanPianBuKePoSui5Ge,
    TanPianKePoSui1Ge,
    TanPianKePoSui2Ge,
    TanPianKePoSui3Ge,
    TanPianKePoSui5Ge,
    TanPianBuKePoSuiYiDong3Ge,
    TanPianBuKePoSuiYiDong2Ge,
    TanPianKePoSuiYiDong1Ge,
    TanPianKePoSuiYiDong2Ge,
    TanPianBuKePoSuiYiDong1Ge,
    TanPian14,
    TanPian15,
    TanPian16,
    TanPian17,
    TanPian18,
    TanPian19,
    TanPian20,
    TanPian21,
    TanPian22,
    TanPian23,
    TanPian24,
}
/// <summary>
/// 场景物件类型
/// </summary>
public enum ObjectType
{
    PlatformNormal = 1,
    PlatformRotating = 2,
    Obstacle = 3,
    Emitter = 4,
    LongitudinalWind = 5,
    HorizontalWind = 6,
    Item = 7,
}
/// <summary>
/// 物理物件分类
/// </summary>
public enum PhyItemTypes
{
    /// <summary>
    /// This enum starts at 0, unlike the others here, so Platform is its default value.
    /// </summary>
    Platform = 0,
    Rotation,
    Spring,
    SpringLeaf,
    Obstacle,
    Fan,
    Other,
}
