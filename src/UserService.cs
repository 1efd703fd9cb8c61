/*
 * Sends the player account requests to the server service "UserService" and applies the replies to
 * ObjectManager.MyPkgModel and the scene. These cover energy info and counts, energy asks and
 * gifts, orders, avatar choice, skill upgrades, mail, login prize, keep-alive, challenge tasks,
 * pet level and cream purchases. The private handlers come first and the public actions after.
 * Each action registers a handler (null for keep-alive) with AddToResponeInvoker, then calls
 * RequestAction with integer-keyed parameters built from the string-keyed input. Several handlers
 * close the loading notice or switch the main view, and some do so whatever the result, so the UI
 * leaves its loading state even when a request fails.
 */
using System;
using System.Collections;
using System.Linq;
using GameNet.GameNetData;
using GameNet;


using Common;
using MyLog;
using Net.CommonData;
using GameNet.GameNetData.ConfigStruct;
using Net.Event;

public class UserService : Service
    {
        public UserService()
            : base()
        {

        }

        private void GetLifeInfoRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        { 
            if (theType==RET_TYPE.SUCESS)
            {
                // Values come from the nested "user" table. Convert.ToInt32 turns a missing life
                // into 0, while server_time and last_time go through int.Parse, and a missing or
                // non-integer one throws, with no catch here.
                Hashtable userInfoOK = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(responeHashtable, "user"));
                ObjectManager.MyPkgModel.Energy = Convert.ToInt32(userInfoOK["life"]);
                // ActionClockStart receives server_time as TimeCurrent and last_time as
                // TimeLastNotFull, so the clock is driven by times from the server reply.
                RaiseEvent(NotifyEventTypes.ActionClockStart.ToString(), new ActionClockArgs(){TimeCurrent=int.Parse(userInfoOK["server_time"].ToString()),TimeLastNotFull=int.Parse( userInfoOK["last_time"].ToString())});
            }
        }

        private void CheckOrderRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
        {
            // Only a successful check raises ActionCheckOrder; a failed one raises nothing.
            if (theType == RET_TYPE.SUCESS)
            {

                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionCheckOrder.ToString(), args);
            }
        }

        private void UseAvatarRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType==RET_TYPE.SUCESS)
            {
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.UseAvatarSucess));

                // Every avatar is cleared before the chosen one is set, so only the chosen one
                // ends marked as in use. With avatar 1 in use and ItemID "2", both become false
                // and then 2 becomes true. Reversing the two steps would clear the new choice too.
                // ItemID must parse as an integer.
                CommonTools.ApplyAllItem<AvatarData>(ObjectManager.MyPkgModel.AvatarList, item => item.IsUsing = false);
                ObjectManager.MyPkgModel.GetAvatarDataByID(int.Parse( ItemID)).IsUsing = true;

                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionUseAvatar.ToString(), args);
            }
        }

        private void UpgradeSkillRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType==RET_TYPE.SUCESS)
            {
                try
                {
                    // BuySkillCommand receives ItemID as given, and its exception is logged rather
                    // than passed on.
                    new BuySkillCommand().Execute(ItemID);

                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void GetMessageInfoRespone(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            // The loading notice closes first whatever the result. The message view opens only
            // after MessageDataCommand succeeds, so a failed request or a command exception leaves
            // the current view.
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    new MessageDataCommand().Execute(respHashtable);
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Message, UIGameOverSubStatus.Countting);

                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void GetSingleEneryResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    // Each success adds exactly one energy regardless of the reply's contents,
                    // then raises ActionGetEnergy with null args.
                    ObjectManager.MyPkgModel.AddEnergy(1);
                    RaiseEvent(NotifyEventTypes.ActionGetEnergy.ToString(), null);
                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void GetRequestListResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            // This handler follows the same order as the message handler: close loading, then
            // switch to the GetEnergyFromFrd view only after AskedFriendListDataCommand has
            // processed the reply.
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    new AskedFriendListDataCommand().Execute(respHashtable);
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.GetEnergyFromFrd, UIGameOverSubStatus.Countting);

                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void AskEneryResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            // Loading closes on every result; only success raises ActionAskEnergyOK.
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    RaiseEvent(NotifyEventTypes.ActionAskEnergyOK.ToString(), null);
                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void GetLoginPrizeResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            // The rank view opens before the result is checked, so it opens on failure as well.
            // The coins added on success are PlayerSetting.RewardCoin, not an amount read from the
            // reply.
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    ObjectManager.MyPkgModel.AddCoin(PlayerSetting.RewardCoin);
                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }

        private void GetEnergyNumResponse(string ItemId, Hashtable respHashtable, RET_TYPE type)
        {
            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            if (type == RET_TYPE.SUCESS)
            {
                try
                {
                    // The (int) casts unbox directly, so an "ask" or "beend" value boxed as
                    // another type such as long, or a missing one, throws. The catch logs it, and
                    // a failure on "ask" leaves RecSendEnergy unchanged.
                    ObjectManager.MyPkgModel.RecAskEnergy = (int)respHashtable["ask"];
                    ObjectManager.MyPkgModel.RecSendEnergy = (int)respHashtable["beend"];

                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
            // The energy shop view opens after the try, whatever the result or any exception.
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.EnergyShop, UIGameOverSubStatus.Countting);
        }

        private void GetChallengeTaskResponse(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // UpdateChallengeTaskCommand.Excute runs on the reply before
                // ActionGetChallengeTask is raised.
                new UpdateChallengeTaskCommand().Excute(responeHashtable);
                RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(), null);
            }
        }

        private void GetChallengeTaskPrizeResponse(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // The prize is read from the task data held before UpdateChallengeTaskCommand runs
                // on this reply, so a change the command makes to that data does not affect the
                // diamonds added.
                ObjectManager.MyPkgModel.AddDiamond(ObjectManager.MyPkgModel.ChallengeTaskData.prize);
                new UpdateChallengeTaskCommand().Excute(responeHashtable);
                RaiseEvent(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(), null);
            }
        }

        private void PetLevelUpResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {

                RaiseEvent(NotifyEventTypes.ActionPetLevelUp.ToString(), null);
            }
        }

        private void BuyCreamResponse(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
        {
            if (theType==RET_TYPE.SUCESS)
            {
                // The reply's "cream" value is added, and the price of the first CreamItemList
                // entry whose ItemID equals the registered id is taken from diamonds. For ItemID
                // "5", a price of 30 and cream 10, AddCream(10) and DelDiamond(30) run. With no
                // matching entry, costNum stays 0 and only cream is added.
                int totalNum = int.Parse(responeHashtable["cream"].ToString());
                // The query is lazy: Count and FirstOrDefault each enumerate it, and
                // int.Parse(ItemID) runs for every entry checked, throwing if ItemID is not an
                // integer.
                var theShopItemList = ObjectManager.MyPkgModel.CreamItemList.Where(q => q.ItemID == int.Parse(ItemID));
                int costNum = 0;
                if (theShopItemList.Count() > 0)
                    costNum = int.Parse(theShopItemList.FirstOrDefault().GoodsPrice.ToString());
                ObjectManager.MyPkgModel.AddCream(totalNum);
                ObjectManager.MyPkgModel.DelDiamond(costNum);
                // Only the success path closes the loading notice.
                SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
            }

        }

        private void RescueResponse(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
        }

        /// <summary>
        /// 以点击头像方式获取体力
        /// </summary>
        /// <param name="obj"></param>
        public void AskEnergyAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Input "0" is the only parameter, and the handler is registered with an empty item
            // string because AskEneryResponse does not read one.
            HashRequest.Add(0, HashInput["0"].ToString());
            AddToResponeInvoker(new ResponeHandle(AskEneryResponse), string.Empty);

            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "doRequestLife", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 必要的服务参数为sid,userID,
        /// 请求自己的体力申请列表(替代GetActionPre)
        /// </summary>
        /// <param name="obj"></param>
        public void GetRequestListAction(object obj)
        {
            // The request table stays empty, so this action takes nothing from obj.
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetRequestListResponse), string.Empty);

            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getRequestList", HashRequest, out responeHashtable);

        }
        /// <summary>
        /// 加载体力体力信息
        /// </summary>
        /// <param name="obj"></param>
        public void GetLifeInfoAction(object obj)
        {
            // No parameters are sent; the reply drives the energy clock through
            // GetLifeInfoRespone.
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetLifeInfoRespone), string.Empty);

            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getInfo", HashRequest, out responeHashtable);
        }
        /// <summary>
        /// 验证订单情况
        /// </summary>
        /// <param name="obj"></param>
        public void CheckOrderAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Input "0" is sent as slot 0, but the handler gets an empty item string, so the order
            // id is not available to it.
            HashRequest.Add(0, HashInput["0"].ToString());
            AddToResponeInvoker(new ResponeHandle(CheckOrderRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "checkOrder", HashRequest, out responeHashtable);
        }
        /// <summary>
        /// 设定当前使用的人物
        /// </summary>
        /// <param name="obj"></param>
        public void UseAvatarAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            // UseAvatarRespone reads the avatar to mark from its ItemID, so the registered id must
            // be an integer string.
            AddToResponeInvoker(new ResponeHandle(UseAvatarRespone), HashInput["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType = base.RequestAction("UserService", "useAvatar", HashRequest, out responeHashtable);
        }
        /// <summary>
        /// 获得玩家能力
        /// </summary>
        /// <param name="obj"></param>
        public void UpgradeSkillAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            // The property id is registered too and passed on by UpgradeSkillRespone to
            // BuySkillCommand.
            AddToResponeInvoker(new ResponeHandle(UpgradeSkillRespone), HashInput["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType = base.RequestAction("UserService", "buyAndUpgradeProperty", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 加载整体消息
        /// </summary>
        /// <param name="obj"></param>
        public void LoadMessageAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetMessageInfoRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getEmails", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取单个体力
        /// </summary>
        /// <param name="obj"></param>
        public void GetSingleEneryAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Slots 0 and 1 come from inputs "0" and "1"; a missing one throws before the handler
            // is registered.
            HashRequest.Add(0, HashInput["0"].ToString());
            HashRequest.Add(1, HashInput["1"].ToString());
            AddToResponeInvoker(new ResponeHandle(GetSingleEneryResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "receiveLife", HashRequest, out responeHashtable);
        }


        /// <summary>
        /// 领取登陆奖励
        /// </summary>
        /// <param name="obj"></param>
        public void GetLoginPrizeAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetLoginPrizeResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getLoginPrize", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取体力数量
        /// </summary>
        /// <param name="obj"></param>
        public void GetEnergyNum(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetEnergyNumResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getLifeNum", HashRequest, out responeHashtable);
        }


        /// <summary>
        /// 保活操作
        /// </summary>
        /// <param name="obj"></param>
        public void KeepLive(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            // A null handler is registered and the result is not read, so nothing in this class
            // reacts to the keep-alive reply.
            Service.AddToResponeInvoker(null, string.Empty);
            Hashtable responeHashtable;
            base.RequestAction("UserService", "keepLive", HashRequest, out responeHashtable);
        }


        /// <summary>
        /// 获取挑战任务
        /// </summary>
        /// <param name="obj"></param>
        public void GetChallengeTaskAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetChallengeTaskResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getYJTask", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取 挑战任务奖励
        /// </summary>
        /// <param name="obj"></param>
        public void GetChallengeTaskPrizeAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            // The diamonds added for this request come from ChallengeTaskData.prize as it stands
            // when the reply arrives.
            AddToResponeInvoker(new ResponeHandle(GetChallengeTaskPrizeResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "getYJTaskPrize", HashRequest, out responeHashtable);

        }
        /// <summary>
        /// 宠物升级
        /// </summary>
        /// <param name="obj"></param>
        public void PetLevelUpAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            // The pet id in input "0" is sent but not registered; PetLevelUpResponse only raises
            // ActionPetLevelUp on success.
            AddToResponeInvoker(new ResponeHandle(PetLevelUpResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType = base.RequestAction("UserService", "updatePet", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 购买奶油
        /// </summary>
        /// <param name="obj"></param>
        public void BuyCreamAction(Object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // The item id string is read once and used both as request slot 0 and as the handler's
            // item string, which BuyCreamResponse parses to find the shop price.
            string ItemID = HashInput["0"].ToString();
            HashRequest.Add(0, ItemID);
            AddToResponeInvoker(new ResponeHandle(BuyCreamResponse), ItemID);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("UserService", "buyCream", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 死亡接口
        /// </summary>
        /// <param name="obj"></param>
        public void RescueAction(Object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(RescueResponse), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType = base.RequestAction("UserService", "regain", HashRequest, out responeHashtable);
        }


    protected override void RegisterEventHandler()
        {
        }
    }
