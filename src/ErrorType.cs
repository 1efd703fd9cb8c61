/*
 * Defines the numeric result codes the server returns and translates them into RET_TYPE values.
 * CheckRetType walks an if/else chain, comparing the code against each constant, and returns the
 * RET_TYPE member of the same name. TIME_OUT is the one renamed case. ReturnRetErrorEventArgs
 * carries the resulting RET_TYPE, and Extensions.Message turns it into text. By their comments, 0
 * is success, 100–120 are server failures, 901 and 1000–1029 are user or game-rule failures, and
 * 2001–2003 concern order checks.
 */
using UnityEngine;

/// <summary>
/// Static class of int constants plus one mapping method. The constants serve as comparison values
/// in CheckRetType and can also be tested directly as named codes.
/// </summary>
public static class ErrorType
{
	/// <summary>
	/// SUSPEND has no branch in CheckRetType, so -2 maps to ERROR_UNKNOW.
	/// </summary>
	public const int SUSPEND = -2;

	/// <summary>
	/// TIME_OUT is the only code whose RET_TYPE name differs: CheckRetType returns ERROR_TIME_OUT
	/// for -10.
	/// </summary>
	public const int TIME_OUT = -10;

	/// <summary>
	/// 成功返回
	/// </summary>
	public const int SUCESS_RET = 0;

	/// <summary>
	/// 错误码 100 服务器错误
	/// </summary>
	public const int ERROR_SYSTEM = 100;

	/// <summary>
	/// 错误码 101 运营错误
	/// </summary>
	public const int ERROR_RUNTIME_ERROR = 101;

	/// <summary>
	/// 错误码 102 Session 过期
	/// </summary>
	public const int ERROR_SESSION_EXPIRED = 102;

	/// <summary>
	/// 错误码 103 服务器忙碌
	/// </summary>
	public const int ERROR_SERVER_BUSY = 103;

	/// <summary>
	/// 错误码 104 账户被封停
	/// </summary>
	public const int ERROR_ACCOUNT_BLOCKED = 104;

	/// <summary>
	/// 错误码 105 账户已经登录
	/// 解决方案需要断开原先的账户，登录当前账号
	/// </summary>
	public const int ERROR_ACCOUNT_MULTI_LOGIN = 105;
	/// <summary>
	/// 错误码 106 插件不存在
	/// </summary>
	public const int ERROR_EXTENSION_NOT_LOADED = 106;

	/// <summary>
	/// 错误码 107 未知404
	/// </summary>
	public const int ERROR_MEMCACHE = 107;

	/// <summary>
	/// 错误码 108 内存
	/// </summary>
	public const int ERROR_MEMCACHED = 108;

	/// <summary>
	/// 错误码 109 数据库
	/// </summary>
	public const int ERROR_MYSQL = 109;

	/// <summary>
	/// 错误码 110 数据库
	/// </summary>
	public const int ERROR_MYSQLI = 110;

	/// <summary>
	/// 错误码 111 数据库
	/// </summary>
	public const int ERROR_PDO = 111;

	/// <summary>
	/// 错误码 112 缓存
	/// </summary>
	public const int ERROR_REDIS = 112;

	/// <summary>
	/// 错误码 113 网络请求
	/// </summary>
	public const int ERROR_CURL = 113;

	/// <summary>
	/// 错误码 114 第二方平台对接出错
	/// </summary>
	public const int ERROR_SNS_INVALID_CONFIG = 114;

	/// <summary>
	/// 错误码 115 第二方平台对接出错
	/// </summary>
	public const int ERROR_SNS_INVALID_PARAM = 115;

	/// <summary>
	/// 错误码 116 第二方平台对接出错
	/// </summary>
	public const int ERROR_SNS_SESSION_EXPIRED = 116;

	/// <summary>
	/// 错误码 117 第二方平台对接出错
	/// </summary>
	public const int ERROR_SNS_API_BAD_RETURN = 117;

	/// <summary>
	/// 错误码 118 第二方平台对接出错
	/// </summary>
	public const int ERROR_SNS_API_FAIL = 118;

	/// <summary>
	/// 错误码 119 插件错误
	/// </summary>
	public const int ERROR_PLUGIN = 119;

	/// <summary>
	/// 错误码 120 交易日志写入失败
	/// </summary>
	public const int ERROR_TRANS_LOG = 120;

	/// <summary>
	/// 错误码 1000 用户错误
	/// </summary>
	public const int ERROR_USER = 1000;

	/// <summary>
	/// 错误码 1001 生命数量错误
	/// </summary>
	public const int ERROR_GAME_LIVE = 1001;

	/// <summary>
	/// 错误码 1002 游戏场地不存
	/// </summary>
	public const int ERROR_GAME_PLAY_GAME_FIELD = 1002;

	/// <summary>
	/// 错误码 1003 场景不存在
	/// </summary>
	public const int ERROR_GAME_BUY_ITEM_FIELD = 1003;

	/// <summary>
	/// 错误码 1004 进阶条件不满足
	/// </summary>
	public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL = 1004;

	/// <summary>
	/// 错误码 1005 进阶金币不满足
	/// </summary>
	public const int ERROR_GAME_UPGRADE_PROPERTY_COIN = 1005;

	/// <summary>
	/// 错误码 1006 兑换皮肤存在
	/// </summary>
	public const int ERROR_GAME_EXCHANGE_AVARTAR_EXIST = 1006;

	/// <summary>
	/// 错误码 1007 兑换皮肤需要的碎片不够
	/// </summary>
	public const int ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT = 1007;

	/// <summary>
	/// 错误码 1008 兑换皮肤需要的碎片减少异常
	/// </summary>
	public const int ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR = 1008;

	/// <summary>
	/// 错误码 1009 使用皮肤不存在
	/// </summary>
	public const int ERROR_GAME_USE_AVARTAR_NOT_EXIST = 1009;

	/// <summary>
	/// 错误码 1010 购买并使用道具金币不足
	/// </summary>
	public const int ERROR_GAME_BUY_AND_USE_ITEM_COIN = 1010;

	/// <summary>
	/// 错误码 1011 道具不能购买
	/// </summary>
	public const int ERROR_GAME_BUY_ITEM_CAN_NOT_BUY = 1011;

	/// <summary>
	/// 错误码 1012 道具不能购买和使用
	/// </summary>
	public const int ERROR_GAME_BUY_AND_USE_CAN_NOT = 1012;

	/// <summary>
	/// 错误码 901 参数错误
	/// </summary>
	public const int ERROR_USER_PARAMS_ERROR = 901;

	/// <summary>
	/// 错误码 1013 道具或皮肤不存在
	/// </summary>
	public const int ERROR_GAME_ITEM_NOT_EXIST = 1013;

	/// <summary>
	/// 错误码 1014 角色未达到等级
	/// </summary>
	public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL = 1014;

	/// <summary>
	/// 错误码 1015 游戏开始扣金不足
	/// </summary>
	public const int ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 1015;

	/// <summary>
	/// 错误码 1016星星不足
	/// </summary>
	public const int ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR = 1016;

	/// <summary>
	/// 错误码 1017 满命
	/// </summary>
	public const int ERROR_GAME_BUY_LIFE_IS_FULL = 1017;

	/// <summary>
	/// 错误码 1018 购买金币类型出错
	/// </summary>
	public const int ERROR_GAME_BUY_COIN_NOT_EXIST = 1018;

	/// <summary>
	/// 错误码 1019 购买金币时星星不足
	/// </summary>
	public const int ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR = 1019;

	/// <summary>
	/// 错误码 1020 游戏结算添加项目错误
	/// </summary>
	public const int ERROR_GAME_OVER_ADD_ITEM_FAIL = 1020;

	/// <summary>
	/// 错误码 1021 领取过度
	/// </summary>
	public const int ERROR_GAME_RECIVE_ERROR_MAX = 1021;
	/// <summary>
	/// 错误码 1022 已赠送
	/// </summary>
	public const int ERROR_GAME_LIFE_HAD_SEND = 1022;
	/// <summary>
	/// 错误码 1023 已领取
	/// </summary>
	public const int ERROR_GAME_LIFE_HAD_RECIVE = 1023;
	/// <summary>
	/// 错误码 2001 没有订单
	/// </summary>
	public const int ERROR_ORDER_CHECK_NOT_EXIST = 2001;

	/// <summary>
	/// 错误码 2002 订单没有领取处理
	/// </summary>
	public const int ERROR_ORDER_CHECK_NOT_RECIVE = 2002;

	/// <summary>
	/// 错误码 2003 订单对应的处理出错
	/// </summary>
	public const int ERROR_ORDER_CHECK_FAIL = 2003;
	/// <summary>
	/// 错误码 1026 领取爱心不领取地图解锁的选项图标
	/// </summary>
	public const int ERROR_GAME_CANNOT_RECEIVE_LIFE = 1026;
	/// <summary>
	/// 错误码 1027 爱心完全满了 无需领取
	/// </summary>
	public const int ERROR_GAME_RECEIVE_LIFE_0_IS_FULL = 1027;
	/// <summary>
	/// 错误码 1028 阶级升级生命
	/// </summary>
	public const int ERROR_GAME_RECEIVE_LIFE_2_IS_FULL = 1028;
	/// <summary>
	/// 错误码 1029 爱心满了领取礼物
	/// </summary>
	public const int ERROR_GAME_PRESENT_LIFE_IS_FULL = 1029;

	/// <summary>
	/// Returns the RET_TYPE for a server code. For example, 1017 matches
	/// ERROR_GAME_BUY_LIFE_IS_FULL and returns that member. The values 0 and -2, and
	/// any number not defined above, match no branch and fall through to ERROR_UNKNOW. Codes are
	/// compared with ==, so a code only maps if it equals a constant exactly.
	/// </summary>
	public static RET_TYPE CheckRetType(int ret)
	{
		// The branches are not in numeric order. Every constant is distinct, so at most one branch
		// can match, and branches can be reordered or inserted anywhere without changing results.
		if (ret == ERROR_ACCOUNT_BLOCKED)
		{
			return RET_TYPE.ERROR_ACCOUNT_BLOCKED;
		}
		else if (ret == ERROR_ACCOUNT_MULTI_LOGIN)
		{
			return RET_TYPE.ERROR_ACCOUNT_MULTI_LOGIN;
		}
		else if (ret == ERROR_CURL)
		{
			return RET_TYPE.ERROR_CURL;
		}
		else if (ret == ERROR_EXTENSION_NOT_LOADED)
		{
			return RET_TYPE.ERROR_EXTENSION_NOT_LOADED;
		}
		else if (ret == ERROR_MEMCACHE)
		{
			return RET_TYPE.ERROR_MEMCACHE;
		}
		else if (ret == ERROR_MEMCACHED)
		{
			return RET_TYPE.ERROR_MEMCACHED;
		}
		else if (ret == ERROR_MYSQL)
		{
			return RET_TYPE.ERROR_MYSQL;
		}
		else if (ret == ERROR_MYSQLI)
		{
			return RET_TYPE.ERROR_MYSQLI;
		}
		else if (ret == ERROR_PDO)
		{
			return RET_TYPE.ERROR_PDO;
		}
		else if (ret == ERROR_PLUGIN)
		{
			return RET_TYPE.ERROR_PLUGIN;
		}
		else if (ret == ERROR_REDIS)
		{
			return RET_TYPE.ERROR_REDIS;
		}
		else if (ret == ERROR_RUNTIME_ERROR)
		{
			// 101 is reached only after many earlier tests fail. The last codes in the chain, such
			// as -10, pass through every comparison before matching.
			return RET_TYPE.ERROR_RUNTIME_ERROR;
		}
		else if (ret == ERROR_SERVER_BUSY)
		{
			return RET_TYPE.ERROR_SERVER_BUSY;
		}
		else if (ret == ERROR_SESSION_EXPIRED)
		{
			return RET_TYPE.ERROR_SESSION_EXPIRED;
		}
		else if (ret == ERROR_SNS_API_BAD_RETURN)
		{
			return RET_TYPE.ERROR_SNS_API_BAD_RETURN;
		}
		else if (ret == ERROR_SNS_API_FAIL)
		{
			return RET_TYPE.ERROR_SNS_API_FAIL;
		}
		else if (ret == ERROR_SNS_INVALID_CONFIG)
		{
			return RET_TYPE.ERROR_SNS_INVALID_CONFIG;
		}
		else if (ret == ERROR_SNS_INVALID_PARAM)
		{
			return RET_TYPE.ERROR_SNS_INVALID_PARAM;
		}
		else if (ret == ERROR_SNS_SESSION_EXPIRED)
		{
			return RET_TYPE.ERROR_SNS_SESSION_EXPIRED;
		}
		else if (ret == ERROR_SYSTEM)
		{
			// 100, the general server error, is tested late in the chain. This has no effect on
			// the result because no other constant shares its value.
			return RET_TYPE.ERROR_SYSTEM;
		}
		else if (ret == ERROR_TRANS_LOG)
		{
			return RET_TYPE.ERROR_TRANS_LOG;
		}
		else if (ret == ERROR_USER)
		{
			// 1000 is the general user error. 1001–1029 each get their own branch below, and 901
			// is handled separately further down.
			return RET_TYPE.ERROR_USER;
		}
		else if (ret == ERROR_GAME_LIVE)
		{
			return RET_TYPE.ERROR_GAME_LIVE;
		}
		else if (ret == ERROR_GAME_PLAY_GAME_FIELD)
		{
			return RET_TYPE.ERROR_GAME_PLAY_GAME_FIELD;
		}
		else if (ret == ERROR_GAME_BUY_ITEM_FIELD)
		{
			return RET_TYPE.ERROR_GAME_BUY_ITEM_FIELD;
		}
		else if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL)
		{
			return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL;
		}
		else if (ret == ERROR_GAME_UPGRADE_PROPERTY_COIN)
		{
			return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_COIN;
		}
		else if (ret == ERROR_GAME_USE_AVARTAR_NOT_EXIST)
		{
			// The avatar exchange codes 1006, 1007 and 1008 map in the next branches.
			return RET_TYPE.ERROR_GAME_USE_AVARTAR_NOT_EXIST;
		}
		else if (ret == ERROR_GAME_EXCHANGE_AVARTAR_EXIST)
		{
			return RET_TYPE.ERROR_GAME_EXCHANGE_AVARTAR_EXIST;
		}
		else if (ret == ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT)
		{
			return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT;
		}
		else if (ret == ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR)
		{
			return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR;
		}
		else if (ret == ERROR_GAME_BUY_AND_USE_ITEM_COIN)
		{
			return RET_TYPE.ERROR_GAME_BUY_AND_USE_ITEM_COIN;
		}
		else if (ret == ERROR_GAME_BUY_ITEM_CAN_NOT_BUY)
		{
			return RET_TYPE.ERROR_GAME_BUY_ITEM_CAN_NOT_BUY;
		}
		else if (ret == ERROR_GAME_BUY_AND_USE_CAN_NOT)
		{
			return RET_TYPE.ERROR_GAME_BUY_AND_USE_CAN_NOT;
		}
		else if (ret == ERROR_USER_PARAMS_ERROR)
		{
			// 901 sits outside the 1000s range but still maps to its own member.
			return RET_TYPE.ERROR_USER_PARAMS_ERROR;
		}
		else if (ret == ERROR_GAME_ITEM_NOT_EXIST)
		{
			return RET_TYPE.ERROR_GAME_ITEM_NOT_EXIST;
		}
		else if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL)
		{
			return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL;
		}
		else if (ret == ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
		{
			return RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN;
		}
		else if (ret == ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR)
		{
			return RET_TYPE.ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR;
		}
		else if (ret == ERROR_GAME_BUY_LIFE_IS_FULL)
		{
			return RET_TYPE.ERROR_GAME_BUY_LIFE_IS_FULL;
		}
		else if (ret == ERROR_GAME_BUY_COIN_NOT_EXIST)
		{
			// 1018 maps to its own member, as does the neighbouring 1019, star shortage when buying coins.
			return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_EXIST;
		}
		else if (ret == ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR)
		{
			return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR;
		}
		else if (ret == ERROR_GAME_OVER_ADD_ITEM_FAIL)
		{
			return RET_TYPE.ERROR_GAME_OVER_ADD_ITEM_FAIL;
		}
		else if (ret == ERROR_GAME_RECIVE_ERROR_MAX)
		{
			return RET_TYPE.ERROR_GAME_RECIVE_ERROR_MAX;
		}
		else if (ret == ERROR_GAME_LIFE_HAD_SEND)
		{
			return RET_TYPE.ERROR_GAME_LIFE_HAD_SEND;
		}
		else if (ret == ERROR_GAME_LIFE_HAD_RECIVE)
		{
			return RET_TYPE.ERROR_GAME_LIFE_HAD_RECIVE;
		}
		else if (ret == ERROR_ORDER_CHECK_NOT_EXIST)
		{
			// 2001–2003 are tested before 1026–1029. Numeric order plays no part in the chain.
			return RET_TYPE.ERROR_ORDER_CHECK_NOT_EXIST;
		}
		else if (ret == ERROR_ORDER_CHECK_NOT_RECIVE)
		{
			return RET_TYPE.ERROR_ORDER_CHECK_NOT_RECIVE;
		}
		else if (ret == ERROR_ORDER_CHECK_FAIL)
		{
			return RET_TYPE.ERROR_ORDER_CHECK_FAIL;
		}

		else if (ret == ERROR_GAME_CANNOT_RECEIVE_LIFE)
		{
			return RET_TYPE.ERROR_GAME_CANNOT_RECEIVE_LIFE;
		}
		else if (ret == ERROR_GAME_RECEIVE_LIFE_0_IS_FULL)
		{
			return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_0_IS_FULL;
		}
		else if (ret == ERROR_GAME_RECEIVE_LIFE_2_IS_FULL)
		{
			return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_2_IS_FULL;
		}
		else if (ret == ERROR_GAME_PRESENT_LIFE_IS_FULL)
		{
			return RET_TYPE.ERROR_GAME_PRESENT_LIFE_IS_FULL;
		}
		else if (ret == TIME_OUT)
		{
			// TIME_OUT, -10, is the only negative code with a branch.
			return RET_TYPE.ERROR_TIME_OUT;
		}

		// Fallback for any unmatched code. SUCESS_RET, 0, also lands here, so after this mapping a
		// success code cannot be told apart from an unknown one.
		return RET_TYPE.ERROR_UNKNOW;
	}
}
