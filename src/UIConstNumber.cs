using UnityEngine;
using System.Collections;

public enum ShareType
{
    Countting = 1,
    RankChange = 2,
    LevelUp = 3,
    BeFirst = 4,
}
/// <summary>
/// 联系厂商的接口
/// </summary>
public enum SDK
{
    Purchase        = 0,
    SNS             = 1,
    StartMusic      = 2,
    MoreGame        = 3,
    QuitGame        = 4,
}
public enum ShopStatus
{
    SelectShop = 0,
    Pet,
    Avatar,
    Growing,
}
public enum ShopPetStatus
{
    Egg = 0,
    Pet,
}
public enum PlatformType
{
    TencentWeibo = 0,
    QQZone = 1,
    SinaWeibo = 2,
    IAround = 3,
}
/// <summary>
/// 全局弹出界面总轮询返回ButtonType
/// </summary>
public delegate void OKButton();
public enum RET_TYPE
{
    /// <summary>
    /// 过程正确
    /// </summary>
    SUCESS = 0,
    /// <summary>
    /// 停顿中
    /// </summary>
    SUSPEND = 1,
    /// <summary>
    /// SNS成功！
    /// </summary>
    [System.ComponentModel.Description("SNS成功!")]
    SUCESS_GATE_RET = 2,
    /// <summary>
    /// 请求失败!
    /// </summary>
    [System.ComponentModel.Description("请求失败!")]
    ERROR_REQUEST_CANT_BEGIN = 3,
    /// <summary>
    /// 連接服務器失敗!
    /// </summary>
    [System.ComponentModel.Description("連接服務器失敗!")]
    ERROR_NO_DATA = 4,
    /// <summary>
    /// 连接服务器超时!
    /// </summary>
    [System.ComponentModel.Description("连接服务器超时!")]
    ERROR_TIME_OUT = 5,
    /// <summary>
    /// EXCEPTION!
    /// </summary>
    [System.ComponentModel.Description("EXCEPTION!")]
    ERROR_EXCEPTION = 6,
    /// <summary>
    /// 系统错误!
    /// </summary>
    [System.ComponentModel.Description("系统错误!")]
    ERROR_SYSTEM,
    /// <summary>
    /// 运行时错误!
    /// </summary>
    [System.ComponentModel.Description("运行时错误!")]
    ERROR_RUNTIME_ERROR,
    /// <summary>
    /// Session过期!
    /// </summary>
    [System.ComponentModel.Description("Session过期!")]
    ERROR_SESSION_EXPIRED,
    /// <summary>
    /// 服务器繁忙!
    /// </summary>
    [System.ComponentModel.Description("服务器繁忙!")]
    ERROR_SERVER_BUSY,
    /// <summary>
    /// 账号被锁定!
    /// </summary>
    [System.ComponentModel.Description("账号被锁定!")]
    ERROR_ACCOUNT_BLOCKED,
    /// <summary>
    /// 多处登陆错误!
    /// </summary>
    [System.ComponentModel.Description("多处登陆错误!")]
    ERROR_ACCOUNT_MULTI_LOGIN,
    /// <summary>
    /// 未加载错误!
    /// </summary>
    [System.ComponentModel.Description("未加载错误!")]
    ERROR_EXTENSION_NOT_LOADED,
    /// <summary>
    /// MEMCACHE错误!
    /// </summary>
    [System.ComponentModel.Description("MEMCACHE错误!")]
    ERROR_MEMCACHE,
    /// <summary>
    /// MEMCACHED错误!
    /// </summary>
    [System.ComponentModel.Description("MEMCACHED错误!")]
    ERROR_MEMCACHED,
    /// <summary>
    /// MYSQL错误!
    /// </summary>
    [System.ComponentModel.Description("MYSQL错误!")]
    ERROR_MYSQL,
    /// <summary>
    /// MYSQLI错误!
    /// </summary>
    [System.ComponentModel.Description("MYSQLI错误!")]
    ERROR_MYSQLI,
    /// <summary>
    /// PDO错误!
    /// </summary>
    [System.ComponentModel.Description("PDO错误!")]
    ERROR_PDO,
    /// <summary>
    /// REDIS错误!
    /// </summary>
    [System.ComponentModel.Description("REDIS错误!")]
    ERROR_REDIS,
    /// <summary>
    /// CURL错误!
    /// </summary>
    [System.ComponentModel.Description("CURL错误!")]
    ERROR_CURL,
    /// <summary>
    /// SNS非法的配置!
    /// </summary>
    [System.ComponentModel.Description("SNS非法的配置!")]
    ERROR_SNS_INVALID_CONFIG,
    /// <summary>
    /// SNS非法的参数!
    /// </summary>
    [System.ComponentModel.Description("SNS非法的参数!")]
    ERROR_SNS_INVALID_PARAM,
    /// <summary>
    /// 用户Session过期!
    /// </summary>
    [System.ComponentModel.Description("用户Session过期!")]
    ERROR_SNS_SESSION_EXPIRED,
    /// <summary>
    /// SNS API返回失败!
    /// </summary>
    [System.ComponentModel.Description("SNS API返回失败!")]
    ERROR_SNS_API_BAD_RETURN,
    /// <summary>
    /// SNS调用API错误!
    /// </summary>
    [System.ComponentModel.Description("SNS调用API错误!")]
    ERROR_SNS_API_FAIL,
    /// <summary>
    /// 插件错误!
    /// </summary>
    [System.ComponentModel.Description("插件错误!")]
    ERROR_PLUGIN,
    /// <summary>
    /// 错误!
    /// </summary>
    [System.ComponentModel.Description("错误!")]
    ERROR_TRANS_LOG,
    /// <summary>
    /// 用户错误!
    /// </summary>
    [System.ComponentModel.Description("用户错误!")]
    ERROR_USER,
    /// <summary>
    /// 用户参数错误!
    /// </summary>
    [System.ComponentModel.Description("用户参数错误!")]
    ERROR_USER_PARAMS_ERROR,
    /// <summary>
    /// 未知错误!
    /// </summary>
    [System.ComponentModel.Description("未知错误!")]
    ERROR_UNKNOW,
    /// <summary>
    /// 服务器返回未知错误.
    /// </summary>
    [System.ComponentModel.Description("服务器返回未知错误.")]
    ERROR_NO_RET,
    
    /// <summary>
    /// 购买物品失败.
    /// </summary>
    [System.ComponentModel.Description("购买物品失败.")]
    ERROR_GAME_BUY_ITEM_FIELD,
    /// <summary>
    /// 升级属性失败-金币不足.
    /// </summary>
    [System.ComponentModel.Description("升级属性失败-金币不足.")]
    ERROR_GAME_UPGRADE_PROPERTY_COIN,
    /// <summary>
    /// 兑换形象失败-已有.
    /// </summary>
    [System.ComponentModel.Description("兑换形象失败-已有.")]
    ERROR_GAME_EXCHANGE_AVARTAR_EXIST,
    /// <summary>
    /// 兑换失败-物品不足.
    /// </summary>
    [System.ComponentModel.Description("兑换失败-物品不足.")]
    ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT,
    /// <summary>
    /// 体力不足.
    /// </summary>
    [System.ComponentModel.Description("体力不足.")]
    ERROR_GAME_LIVE,
    /// <summary>
    /// 开始游戏失败.
    /// </summary>
    [System.ComponentModel.Description("开始游戏失败.")]
    ERROR_GAME_PLAY_GAME_FIELD,
    /// <summary>
    /// 升级属性失败-级别错误.
    /// </summary>
    [System.ComponentModel.Description("升级属性失败-级别错误.")]
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL,
    /// <summary>
    /// 兑换失败-扣除物品失败.
    /// </summary>
    [System.ComponentModel.Description("兑换失败-扣除物品失败.")]
    ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR,
    /// <summary>
    /// 使用形象失败-没有该形象.
    /// </summary>
    [System.ComponentModel.Description("使用形象失败-没有该形象.")]
    ERROR_GAME_USE_AVARTAR_NOT_EXIST,
    /// <summary>
    /// 购买并使用失败-金币不足.
    /// </summary>
    [System.ComponentModel.Description("购买并使用失败-金币不足.")]
    ERROR_GAME_BUY_AND_USE_ITEM_COIN,
    /// <summary>
    /// 购买物品失败-不能直接购买.
    /// </summary>
    [System.ComponentModel.Description("购买物品失败-不能直接购买.")]
    ERROR_GAME_BUY_ITEM_CAN_NOT_BUY,
    /// <summary>
    /// 购买并使用失败-不能购买并使用.
    /// </summary>
    [System.ComponentModel.Description("购买并使用失败-不能购买并使用.")]
    ERROR_GAME_BUY_AND_USE_CAN_NOT,
    /// <summary>
    /// BASE物品不存在
    /// </summary>
    [System.ComponentModel.Description("BASE物品不存在")]
    ERROR_GAME_ITEM_NOT_EXIST,
    /// <summary>
    /// 属性级别不存在.
    /// </summary>
    [System.ComponentModel.Description("属性级别不存在.")]
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL,
    /// <summary>
    /// 开始游戏所需要支付金币不足.
    /// </summary>
    [System.ComponentModel.Description("开始游戏所需要支付金币不足.")]
    ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN,
    /// <summary>
    /// 购买体力,钻石不足.
    /// </summary>
    [System.ComponentModel.Description("购买体力,钻石不足.")]
    ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR,
    /// <summary>
    /// 体力值已满.
    /// </summary>
    [System.ComponentModel.Description("体力值已满.")]
    ERROR_GAME_BUY_LIFE_IS_FULL,
    /// <summary>
    /// 购买金币,没有响应配置.
    /// </summary>
    [System.ComponentModel.Description("购买金币,没有响应配置.")]
    ERROR_GAME_BUY_COIN_NOT_EXIST,
    /// <summary>
    /// 购买金币,钻石不足.
    /// </summary>
    [System.ComponentModel.Description("购买金币,钻石不足.")]
    ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR,
    /// <summary>
    /// 游戏结束后加物品失败
    /// </summary>
    [System.ComponentModel.Description("游戏结束后加物品失败")]
    ERROR_GAME_OVER_ADD_ITEM_FAIL,
    /// <summary>
    /// 接收体力次数已经用完.
    /// </summary>
    [System.ComponentModel.Description("接收体力次数已经用完.")]
    ERROR_GAME_RECIVE_ERROR_MAX,
    /// <summary>
    /// 请稍后再赠送体力.
    /// </summary>
    [System.ComponentModel.Description("请稍后再赠送体力.")]
    ERROR_GAME_LIFE_HAD_SEND,
    /// <summary>
    /// 今天已经接受该好友赠送体力.
    /// </summary>
    [System.ComponentModel.Description("今天已经接受该好友赠送体力.")]
    ERROR_GAME_LIFE_HAD_RECIVE,
    /// <summary>
    /// 订单不存在
    /// </summary>
    [System.ComponentModel.Description("订单不存在")]
    ERROR_ORDER_CHECK_NOT_EXIST,
    /// <summary>
    /// 订单未处理
    /// </summary>
    [System.ComponentModel.Description("订单未处理")]
    ERROR_ORDER_CHECK_NOT_RECIVE,
    /// <summary>
    /// 订单失败
    /// </summary>
    [System.ComponentModel.Description("订单失败")]
    ERROR_ORDER_CHECK_FAIL,
    /// <summary>
    /// 当前体力超25,不能继续接受赠送体力!
    /// </summary>
    [System.ComponentModel.Description("当前体力超25,不能继续接受赠送体力!")]
    ERROR_GAME_CANNOT_RECEIVE_LIFE,
    /// <summary>
    /// 今天已经接收好友赠送的10点体力了
    /// </summary>
    [System.ComponentModel.Description("今天已经接收好友赠送的10点体力了")]
    ERROR_GAME_RECEIVE_LIFE_0_IS_FULL,
    /// <summary>
    /// 今天成功索要了10点体力了
    /// </summary>
    [System.ComponentModel.Description("今天成功索要了10点体力了")]
    ERROR_GAME_RECEIVE_LIFE_2_IS_FULL,

    /// <summary>
    /// 您的好友被赠送的次数已满
    /// </summary>
    [System.ComponentModel.Description("您的好友被赠送的次数已满")]
    ERROR_GAME_PRESENT_LIFE_IS_FULL,
}

/// <summary>
/// 统一的NoticeBoard上的消息
/// </summary>
public enum NoticeType
{
    SUCESS = 0,
    NOT_ENOUGH_MONEY = 1,
    GAME_PAUSE = 2,
}

/// <summary>
/// 全局弹出界面乱轮询返回弹出信号
/// </summary>
public enum UINoticeStatus
{
    GamePause = 1,
    OneButtonNotice,
    Close,
    Loading,
    QuitConfirm,
    GetAPet,
    PetLevelUp,
    TwoButtonConfirm,
    CloseLoading,
    Warming,
    WarmingClose,
    CloseQuiteConfirm,
    LoadingWithPet,
    CloseLoadingWithPet,
    CloseTwoButton,
    CloseOneButton,
    ShareTips,
    GetGeographyPos,
    Share,
    CloseShare,
    Fangchenmi,
    CloseFangchenmi,
    ChallengeTask,
    CloseChallengeTask,
    Rescue,
    CloseRescue,
    GameDiamondShop,
    CloseGameDiamondShop,
    ShowToast,
    ShowNoticeInfo,
    CloseNoticeInfo,
}
/// <summary>
/// 返回的ID类型-Service使用-UI解析并CallBack使用
/// </summary>
public delegate void ResponeHandle(string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType);
/// <summary>
/// 启动线程并执行具体的调用
/// </summary>
public delegate void StartThread(System.Threading.ParameterizedThreadStart handle, object obj);
/// <summary>
/// 进度更新回调
/// </summary>
public delegate void ProgressUpdateDelegate(string msg,float progress);
/// <summary>
/// 音效
/// </summary>
public enum UIAudioTypes
{
    Cancel = 0,
    CoinAdd,
    DiamondAdd,
    Energy,
    GetPet,
    LevelUp,
    logo,
    PetLevelUp,
    RankUp,
    EggBreak,
    CounttingTing,
    AddEnergy,
    CreamAdd,
}
public enum SelectedItemType
{
    GainItem = 1,
    LetterItem = 2,
    TransformItem = 3,
    NonTransformItem = 4,
    CoinGroupItem = 5,
}
public enum UIStatus
{
    /// <summary>
    /// 游戏中
    /// </summary>
    Gaming = 0,
    /// <summary>
    /// 游戏结束
    /// </summary>
    GameOver,
    /// <summary>
    /// 主界面
    /// </summary>
    MainView,
    /// <summary>
    /// 读取中
    /// </summary>
    Loading,
    /// <summary>
    /// 欢迎界面
    /// </summary>
    Welcome,
    /// <summary>
    /// 指导完毕
    /// </summary>
    GuideOver,
}
public enum UIGameOverSubStatus
{
    /// <summary>
    /// 成绩累积
    /// </summary>
    Countting = 0,
    /// <summary>
    /// 排名变化
    /// </summary>
    RankChange,
    /// <summary>
    /// 人物升级
    /// </summary>
    LevelUp,
}
public enum UIMainSubStatus
{
    /// <summary>
    /// 没有子列表情况
    /// </summary>
    None = 0,
    /// <summary>
    /// 任务
    /// </summary>
    Mission,
    /// <summary>
    /// 排名
    /// </summary>
    Rank,
    /// <summary>
    /// 处理完成的界面
    /// </summary>
    Ready,
    /// <summary>
    /// 设置
    /// </summary>
    Setting,
    /// <summary>
    /// 商店
    /// </summary>
    Shop,
    /// <summary>
    /// 消息
    /// </summary>
    Message,
    /// <summary>
    /// 钻石商店
    /// </summary>
    DiamondShop,
    /// <summary>
    /// 体力商店
    /// </summary>
    EnergyShop,
    /// <summary>
    /// 金币商店
    /// </summary>
    CoinShop,
    /// <summary>
    /// 奶油商店
    /// </summary>
    CreamShop,
    /// <summary>
    /// 每日火爆
    /// </summary>
    DaylyFever = 16,
    /// <summary>
    /// 附近的好友
    /// </summary>
    NearBy,
    /// <summary>
    /// 好友
    /// </summary>
    Friends,
    /// <summary>
    /// 个人信息
    /// </summary>
    PersonalInfo = 11,
    /// <summary>
    /// 形象详细信息
    /// </summary>
    AvartarInfo,
    /// <summary>
    /// 领取能量
    /// </summary>
    GetEnergyFromFrd,
    /// <summary>
    /// 帮助
    /// </summary>
    Help,
    /// <summary>
    /// 宣传
    /// </summary>
    Propaganda,
}
/// <summary>
/// 信箱消息类型
/// </summary>
public enum MessageBoxType
{
    BeGaveEnergy = 0,
    BeAskedEnergy,
    AskedEnergySuccess,
    BeGaveCoinBySystem,
    BeGaveDiamondBySystem,
    BeGaveCreamBySystem,
    BeGaveEnergyBySystem,
    BeGaveEggBySystem,
}
/// <summary>
/// 价格类型
/// </summary>
public enum PriceType
{
    Diamond = 1,
    RMB = 2,
    Coin = 3,
}
/// <summary>
/// 宣传类型
/// </summary>
public enum PropagandaType
{
    Avatar = 1,
    Growing = 2,
    Pet = 3,
    FirstInGame = 4,
}
/// <summary>
/// 技能类型
/// </summary>
public enum SkillType
{
    DubleJump = 1,
    Gliding,
    ThibleJump,
    Desperate,
    Resurrection,
    TakeAll,
    SplitAvatar,
    PetTakeAll,
    FeverStrengthen,
}
/// <summary>
/// 技能升级类型
/// </summary>
public enum SkillUpgradeType
{
    None = 0,
    Upgrade,
    NewSkill,
}
/// <summary>
/// 翻页列表选中回调
/// </summary>
public delegate void PageItemSelectedHandler(IPagerItem selectedItem);
