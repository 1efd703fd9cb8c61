/*
 * Declares the network-layer enums. These cover result states for account, inventory and mail
 * operations, request status, request errors, server return codes and achievement kinds. Most
 * members take implicit values, so their position sets their number.
 */
using System;
using System.Net.Sockets;

using UnityEngine;

namespace GameNet.GameNetData
{
#region =========枚举 Enum 区域=========
/// <summary>
/// 返回逻辑错误码码
/// </summary>
public enum HANDLE_STATE
{
    /// <summary>
    /// Members have no explicit values, so they count from 0 in declaration order. The six-digit
    /// codes in the trailing comments are not the members' values.
    /// </summary>
    LOGIN_SUCESS,						// 101101 - 登陆成功
    LOGIN_ID_NOT_FOUND,					// 101102 - 账户名不存在
    LOGIN_PW_WRONG,						// 101103 - 密码错误
    ADD_STAR_POINT_SUCESS,				// 101106 - 星钻更新成功
    ADD_PROP_SUCESS,					// 101107 - 道具信息更新成功
    ADD_FRIEND_SUCESS,					// 101110 - 更新信件列表成功
    ADD_APEARANCE_SUCESS,				// 101111 - 更新形象数据成功
    /// <summary>
    /// Each failure member repeats the code of its matching success member, and all eight delete
    /// results share 101109. So the enum member, not that code, tells the outcomes apart.
    /// </summary>
    ADD_STAR_POINT_FAILED,				// 101106 - 星钻更新失败
    ADD_PROP_FAILED,					// 101107 - 道具信息更新失败
    ADD_FRIEND_FAILED,					// 101110 - 更新信件列表失败
    ADD_APEARANCE_FAILED,				// 101111 - 更新形象数据失败
    DELETE_MESSAGE_SUCESS,				// 101109 - 删除成功
    DELETE_APEARANCE_SUCESS,			// 101109 - 删除成功
    DELETE_FRIEND_SUCESS,				// 101109 - 删除成功
    DELETE_PROP_SUCESS,					// 101109 - 删除成功
    DELETE_MESSAGE_FAILED,				// 101109 - 删除失败
    DELETE_APEARANCE_FAILED,			// 101109 - 删除失败
    DELETE_FRIEND_FAILED,				// 101109 - 删除失败
    DELETE_PROP_FAILED,					// 101109 - 删除失败
    CHANGE_GAME_POINT_SUCESS,			// 101105 - 分数变动成功
    CHANGE_MY_APEARANCE_SUCESS,			// 101111 - 形象变动成功
    CHANGE_POWER_POINT_SUCESS,			// 101106 - 成功接受能量
    CHANGE_GAME_POINT_FAILED,			// 101105 - 分数变动失败
    CHANGE_MY_APEARANCE_FAILED,			// 101111 - 形象变动失败
    CHANGE_POWER_POINT_FAILED,			// 101106 - 接受能量失败
    /// <summary>
    /// These last four entries carry no code in their comments.
    /// </summary>
    UPDATE_PROP_SUCESS,
    UPDATE_PROP_FAILED,
    SEND_MESSAGE_SUCESS,
    SEND_MESSAGE_FAILED,
};
/// <summary>
/// 网络状态
/// </summary>
public enum NET_STATUS_TYP
{
    /// <summary>
    /// NET_REQUESTING is 0, so default(NET_STATUS_TYP) is the requesting state, not idle.
    /// </summary>
    NET_REQUESTING,
    NET_IDLE
};
/// <summary>
/// 网络请求错误返回
/// </summary>
public enum ERROR_TYPE
{
    /// <summary>
    /// Inside this namespace, RET_TYPE resolves to the enum below, where SUCESS is 0. So
    /// ERROR_SUCESS is 0 and ERROR_NONETCONNECT is 1.
    /// </summary>
    ERROR_SUCESS = (int)RET_TYPE.SUCESS,
    ERROR_NONETCONNECT,
}
/// <summary>
/// 网络返回Code
/// </summary>
public enum RET_TYPE
{
    /// <summary>
    /// This RET_TYPE hides the global RET_TYPE for code in GameNet.GameNetData, and the two number
    /// their members differently. Here SUSPEND is -1, but it is 1 in the global one. So an integer
    /// code must be read with the enum that produced it.
    /// </summary>
    SUSPEND = -1,
    SUCESS = 0,
    SUCESS_GATE_RET = 1,

    ERROR_REQUEST_CANT_BEGIN = 2,   //请求无法正常执行
    ERROR_NO_DATA = 3,              //无网络数据返回
    ERROR_EXCEPTION = 4,

	/// <summary>
	/// Counting resumes after the explicit 4. ERROR_SYSTEM is 5, ERROR_ACCOUNT_BLOCKED is 9 and
	/// ERROR_MEMCACHE is 12. Inserting a member anywhere shifts every later value.
	/// </summary>
	ERROR_SYSTEM,
    ERROR_RUNTIME_ERROR,
    ERROR_SESSION_EXPIRED,
    ERROR_SERVER_BUSY,
    ERROR_ACCOUNT_BLOCKED,
    ERROR_ACCOUNT_MULTI_LOGIN,
    ERROR_EXTENSION_NOT_LOADED,
    //==============DataBase===========
    ERROR_MEMCACHE,
    ERROR_MEMCACHED,
    ERROR_MYSQL,
    ERROR_MYSQLI,
    ERROR_PDO,
    ERROR_REDIS,
    ERROR_CURL,
	//========SNS==========
    ERROR_SNS_INVALID_CONFIG,
    ERROR_SNS_INVALID_PARAM,
    ERROR_SNS_SESSION_EXPIRED,
    ERROR_SNS_API_BAD_RETURN,
    ERROR_SNS_API_FAIL,
    ERROR_PLUGIN,
    ERROR_TRANS_LOG,
	//=========================
    ERROR_USER,
    ERROR_USER_PARAMS_ERROR,
    // -----------
    ERROR_UNKNOW,
    ERROR_NO_RET,


    /// <summary>
    /// The game errors continue the same count. ERROR_UNKNOW is 28, ERROR_NO_RET is 29 and
    /// ERROR_GAME_BUY_ITEM_FIELD is 30.
    /// </summary>
    ERROR_GAME_BUY_ITEM_FIELD,  // 购买物品失败
    ERROR_GAME_UPGRADE_PROPERTY_COIN,   // 升级属性失败-金币不足
    ERROR_GAME_EXCHANGE_AVARTAR_EXIST,  // 兑换形象失败-已有
    ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT, // 兑换失败-物品不足
    ERROR_GAME_LIVE,            // 体力不足
    ERROR_GAME_PLAY_GAME_FIELD, // 开始游戏失败
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL,  // 升级属性失败-级别错误
    ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR,  // 兑换失败-扣除物品失败
    ERROR_GAME_USE_AVARTAR_NOT_EXIST,   // 使用形象失败-没有该形象
    ERROR_GAME_BUY_AND_USE_ITEM_COIN,   // 购买并使用失败-金币不足
    ERROR_GAME_BUY_ITEM_CAN_NOT_BUY,    // 购买物品失败-不能直接购买
    ERROR_GAME_BUY_AND_USE_CAN_NOT,     // 购买并使用失败-不能购买并使用
    ERROR_GAME_ITEM_NOT_EXIST,          // BASE物品不存在
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL, // 属性级别不存在
    ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN,  // 开始游戏所需要支付金币不足
    ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR,   // 购买体力,钻石不足
    ERROR_GAME_BUY_LIFE_IS_FULL,        // 体力值已满
    ERROR_GAME_BUY_COIN_NOT_EXIST,      // 购买金币,没有响应配置
    ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR, // 购买金币,钻石不足
    ERROR_GAME_OVER_ADD_ITEM_FAIL,      // 游戏结束后加物品失败
    ERROR_GAME_RECIVE_ERROR_MAX,        // 接收体力次数已经用完
    ERROR_GAME_LIFE_HAD_SEND,           // 请稍后再赠送体力
    ERROR_GAME_LIFE_HAD_RECIVE,         // 今天已经接受该好友赠送体力
    ERROR_ORDER_CHECK_NOT_EXIST,        // 订单不存在
    ERROR_ORDER_CHECK_NOT_RECIVE,       // 订单未处理
    ERROR_ORDER_CHECK_FAIL,             // 订单失败
}
/// <summary>
/// 成就类型
/// </summary>
public enum ACHIEVEMENT_TYPE
{
    /// <summary>
    /// Values run 0 to 5 in declaration order.
    /// </summary>
    ACHIEVE_LOGIN_COUNT,
    ACHIEVE_GAMECOIN_COUNT,
    ACHIEVE_BESTRECORD,
    ACHIEVE_FRIEND_NUM,
    ACHIEVE_EXCEED_FRIEND_NUM,
    ACHIEVE_EXCEED_FRIEND_NUM_IN_ONE_MISSION,
}
#endregion
}
