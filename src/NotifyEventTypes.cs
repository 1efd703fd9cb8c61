using Yukari.ControllerSystem;

/// <summary>
/// 通知事件类型，区分不同的事件信息。
/// </summary>
public enum NotifyEventTypes
{
    CleanEvent,                         // 无

    OperatePressDown = 51,              // 屏幕按下操作
    OperatePress,                       // 连续屏幕按下操作
    OperatePressUp,                     // 屏幕按下操作结束
    OperateTilt,                        // 设备进入Tilt状态。
    OperateBoost,                       // 火箭鸡

    EventHitPhyItem = 101,              // 角色碰撞物理物件。
    EventBrkLine,                       // 角色碰撞断续线平台。
    EventExitPhyItem,                   // 角色离开物理物件
    EventHitItem,                       // 角色碰撞道具。
    EventItemGet,                       // 道具被获取。
    EventItemWarn,                      // 出现道具阵型警示。
    EventItemLose,                      // 道具得不到过程。
    EventScoreGet,                      // 分数获取。
    EventGetHurt,                       // 角色受伤。
    EventSeeDeath,                      // 角色即将死亡。
    EventDying,                         // 角色死亡。
    EventStruggle,                      // 角色死亡后挣扎。
    EventRescue,                        // 被救助
    EventUseShiled,                     // 使用护盾。
    EventUseHighJump,                   // 使用弹跳防止下落
    EventDropBegin,                     // 角色开始下落（模糊的概念）。
    EventLucasPosChange,                // 角色坐标发生变化
    EventMakePetInvisiable,             //Pet变透明
    EventMakepetVisiable,               //Pet变不透明
    EventPrepareTheme,                  // 预制下一场景
    EventChangeTheme,                   // 关卡过场
    EventChangeThemeOK,                 // 关卡过场完成回调
    EventRankChange,                    // 排名发生变化
    EventBonusFull,                     // 评级满
    EventFeverEnter,
    EventFeverIn,
    EventFeverExit,
    EventFeverOut,
    EventAchiOk,                        // 成就完成
    EventAchiCollect,                   // 成就收获
    EventUsePet,                        // 使用宠物
	EventBuyAvatar,                     // 购买形象
	EventShowWarning,                   // 显示告示
	EventHideWarning,                   // 隐藏告示
	EventChangeWarning,                 // 变更告示
	EventWarningUnavailable,            // 告示不可用
	EventWarningAvailable,              // 告示可用
	EventEndRescue,
	RescueEnd,
	EventJumpOver,						//跳跃区域结束
    RestorationMovement,                //角色运动方向取消非触控的操作

    EventFreshBuyItemButton,

    ChargeOver = 151,                   //角色死亡后双击结束
    ShowReward,                         // 显示奖励
    RoleRescue,                         // 复活
    GameContinue,                       // FEVER结束继续游戏
    GameOver,                           // 游戏结束
    GuideOver,                          // 指导完毕
    GameStart,
    GameLoad,                           // 读取游戏
    LevelArrive,                        // 关卡到达。
    CoinCollect,                        // 钱币回收提示
    RedRecketStopFly,                   // 加速失败
    RoleChange,                         // 角色更換
    MusicChange,                        // 音樂更換
    SceneInit,                           // 场景初始化
    ShowLogo,                            //显示游戏logo
    HideLogo,                             //关闭游戏logo
    ShowResult,                          //显示结果
    RoleDying,                          // 角色死亡第一个阶段完成，显示头部显示，本次复活过程的高潮
     

    UICutoverPanel = 201,               // UI切换主面板
    UIDialogShow,                       // UI主面板对话框杰出
    UIAchievementShow,                  // UI成就界面切出执行动画
    UISetCutDownTime,                   // UI设置面板计时结束阀值
    UIInit,                             // UI管理器初始化
    UIErrorPopRetType,                  // UI管理器返回ret的错误信息
    UIUpdateCurrentPanel,               // UI刷新当前面板
    UIJumpToChargePanel,                // UI管理器跳转到商店面板
    UIMenuToAchiment,                   // UI管理器从邮箱面板跳转商店面板上的成就页面
    UICreateRank,                       // UI刷新排行榜
    UIShowHelpPlane,                    // UI显示介绍界面
    UIHideHelpPlane,                    // UI隐藏介绍界面
    UICreateFriendView,                 // UI刷新刷新好友列表
    PushAchievement,                    // 推出成就页面
    UIChangeState,                      // 进入几种默认状态之一
    UIEnergyTimeClick,                  // 体力时间结束
    UINoticeEvent,                      // 显示确认界面
    UINoticePopOut,                     // 显示确认界面结果
    UIOpenGuiders,                      // 打开导航界面
    UICloseGuiders,                     // 关闭导航界面
    UITipsPopEvent,                     // 在当前界面显示简单的tips界面
    UIWelcomeClick,                     // 跳过welcome
    UIMainViewEnable,                   // 启用MainView效果
    UIDiamondViewBuyDiamond,            // 钻石商店购买钻石
    UIDiamondViewBuyEnergy,             // 钻石商店购买体力
    UIFriendSendTimeCountting,          // 体力赠送倒计时
    UIChangeBetweenRankReady,           // 进入大厅界面
	UIRankReadySwitch,                  // 是否切出ready界面
    UITipsDown, 
    UIMainChange,

    ActionLogin = 251,                  // 登陆：玩家在登陆操作，这时开始联网，并发出Loading画面
    ActionClockStart,                   // 时钟开始：时钟开始跑的时候。
    ActionGetServerTime,                // 得到时间：服务器时间完成，便于和本地时间对比。
    ActionChargeStar,                   // 充值行为
    ActionBuyLife,                      // 购买体力行为
    ActionBuyCoin,                      // 购买金币行为
    ActionBuyCream,                     // 购买奶油行为
    ActionCheckOrder,                   // 检查订单行为
    ActionGameReady,                    // 开始游戏行为
    ActionRecieveAchievementGift,       // 领取成就的礼品个人
    ActionCompleteAchievement,          // 完成成就个人
    ActionExchangeAvatar,               // 形象合成
    ActionUseAvatar,                    // 使用形象
    ActionClearMsg,                     // 清空消息
    ActionUseDragonFly,                 // 使用道具
    ActionUpdateProperty,               // 升级属性
    ActionSendMsg,                      // 发送消息
    ActionBuyAvatar,                    // 购买形象
    ActionGameOver,                     // 游戏结束
    ActionBuyItem,                      // 购买道具
    ActionRecieveMsg,                     // 接受信件或者说接受浣熊和宠物
    ActionSendLife,                     // 发送生命
    ActionLoadRecieveLifeList,          // 加载收到列表
    ActionRecieveLife,                  // 接受生命
    ActionLoadIHaveSendPlayerList,      // 已经送的列表
    ActionLoginGateServer,              // 登陆网关服务器
    ActionGetGateServerFriendList,      // 得到3pf好友列表
    ActionGetGateServerWorldRankList,   // 得到世界分数排行榜
    ActionSubmitScore,                  // 提交分数
    ActionSkillUpgrade,                 // 技能升级
    ActionLoadNetLogInDataOver,         // 本地所有资源载入完成
    ActionPicLoadOK,                    // 素材载入完毕。
    ActionCheckVersionOK,               // 版本检测后的动作
    ActionPetLevelUp,                   // 宠物升级病送出邀请
    ActionBuyCreamSucess,               // 购买奶油成功后发送订单ID
    ActionGetAPet,                      // 得到宠物
    ActionGetChallengeTask,             // 发送标记获取任务
    ActionGetChallengeTaskPrize,        // 获取任务奖励
    ActionGetEnergy,                    // 获取体力奖励并发送订单
    ActionSendLifeByAsk,                // 响应向好友索要血的请求
    ActionDeleteMail,                   // 删除邮件个人
    ActionGetRequestListOK,             // 获取请求列表完成个人
    ActionAskEnergyOK,                  // 向好友索取血成功个人
    ActionUpdateMailCount,              // 消息数刷新

    ActionLoginIAroundSucess,           // iaround登陆成功
    ActionGetIAroundUserDetailSucess,   // 解析iaround人物详细信息个人
    ActionGetIAroundFriendSucess,       // 解析iaround好友信息个人
    ActionGetNearbySucess,              // 解析附近人物个人
    ActionItemEnd,
    ActionGetNearTopUserListSucess,     // 附近排行榜
    ActionInviteUserSucess,             // 邀请好友助阵个人

    ActionCancelRescue,                 // 放弃复活 
    ActionRescue,                       // 复活
    RETWorkInvoke = 350,                // 向管理层报告工作完成，启动下一件工作
    ActionSettleOver,                   // 结算完成
    RankViewLifeRefresh,                // 人物详细信息刷新
    FirstJumpInGame,                    // 关于第一次游戏快速执行的事件
    PlayAnimation,                      // 播放动画
    StopAnimation,                      // 停止动画

}
