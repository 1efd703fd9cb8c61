/*
 * Sends the friend social requests for messages, sending, receiving and asking for energy, sender
 * and receiver lists, and mail prizes to the server service named by SERVNAME, and applies the
 * replies to the shared friend and package models in ObjectManager. Each public action registers a
 * private reply handler with AddToResponeInvoker, then calls RequestAction with an action name and
 * integer-keyed parameters taken from the string-keyed input table. Actions about one friend or
 * mail register an id string with the handler, and those handlers find the friend or mail count
 * from their ItemID. Handlers that change friend flags raise RankViewLifeRefresh before their own
 * action event.
 */
using System;
using System.Collections;
using System.Linq;
using GameNet.GameNetData;
using GameNet;
using MyLog;
using Net.Event;
using Net.CommonData;
using Common;

public class SocialService:Service
    {
        /// <summary>
        /// Every request in this class goes to the server service "UserService" through this
        /// constant, not to a service named after the class.
        /// </summary>
        const string SERVNAME = "UserService";
        public SocialService()
            : base()
        {

        }

        public void ClearMsgAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            Service.AddToResponeInvoker(new ResponeHandle(ClearMsgRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "clearMsg", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="obj"></param>
        public void SendMsgAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Slot 0 carries the message text as given and slot 1 carries the same text passed
            // through ServiceTool.UrlEncode, so the server gets both forms.
            HashRequest.Add(0, HashInput["0"].ToString());
            HashRequest.Add(1, ServiceTool.UrlEncode(HashInput["0"].ToString()));
            Service.AddToResponeInvoker(new ResponeHandle(SendMsgRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "sendMsg", HashRequest, out responeHashtable);
        }


        /// <summary>
        /// 接收体力
        /// </summary>
        /// <param name="obj"></param>
        public void RecieveLifeAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            // The id in input "0" is both sent and registered with the handler; RecieveLifeRespone
            // looks the friend up by SNSID using its ItemID.
            Service.AddToResponeInvoker(new ResponeHandle(RecieveLifeRespone), HashInput["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "reciveLife", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 接收消息列表
        /// </summary>
        /// <param name="obj"></param>
        public void RecieveMsgAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            Service.AddToResponeInvoker(new ResponeHandle(RecieveMsgRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "loadMsg", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 发送体力===================
        /// </summary>
        /// <param name="obj"></param>
        public void SendLifeAction(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            // Here the registered id is matched against FriendID in SendLifeRespone, unlike the
            // SNSID match used when receiving energy, so callers must pass the matching kind of
            // id.
            Service.AddToResponeInvoker(new ResponeHandle(SendLifeRespone), HashInput["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "sendLife", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取已经送体力的朋友=================
        /// </summary>
        /// <param name="obj"></param>
        public void LoadIHaveSendListAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetIHaveSendPlayerListRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "loadSender", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取接收体力的朋友==============
        /// </summary>
        /// <param name="obj"></param>
        public void LoadLifeReciverAction(object obj)
        {
            Hashtable HashRequest = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(GetIHaveRecievePlayerListRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "loadReciver", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 请求体力==============
        /// </summary>
        /// <param name="obj"></param>
        public void SendLifeByAsk(object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Slots 0 and 1 come from inputs "0" and "1"; only input "0" is registered for
            // SendLifeByAskRespone.
            HashRequest.Add(0, HashInput["0"].ToString());
            HashRequest.Add(1, HashInput["1"].ToString());
            AddToResponeInvoker(new ResponeHandle(SendLifeByAskRespone), HashInput["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "sendLife2", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 选取邮件奖励
        /// </summary>
        /// <param name="obj"></param>
        public void ReceiveMailAccessory(Object obj)
        {
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            // Inputs "0" to "2" fill request slots 0 to 2, while input "3" is not sent and is
            // registered instead. ReceiveMailAccessoryRespone parses its ItemID as the mail count,
            // so input "3" must be an integer string.
            HashRequest.Add(0, HashInput["0"].ToString());
            HashRequest.Add(1, HashInput["1"].ToString());
            HashRequest.Add(2, HashInput["2"].ToString());
            AddToResponeInvoker(new ResponeHandle(ReceiveMailAccessoryRespone), HashInput["3"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction(SERVNAME, "receiveEmailPrize", HashRequest, out responeHashtable);
        }

        /// <summary>
        /// 获取玩家过去一个月被送过体力的好友列表回调
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="responeHashtable"></param>

        private void GetIHaveRecievePlayerListRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                try
                {
                    // The reply's "list" holds friend ids as strings. Each friend in
                    // MyFrdModel.FrdList is compared with every id, so the work grows with friends
                    // times ids.
                    object theList = HashHelper.GetHashtableObject(responeHashtable, "list");
                    var idList = ObjectConvertor<object>.Object2ListString(theList).ToList();
                    CommonTools.ApplyAllItem<FriendData>(ObjectManager.MyFrdModel.FrdList,
                        item =>
                        {
                            CommonTools.ApplyAllItem<string>(idList, theItem =>
                            {
                                // Matches only ever set HasSendLifeToMe to true, and friends
                                // absent from the list keep their earlier flag. For friends A, B
                                // and C and list ["B"], only B is set, and A and C are left as
                                // they were.
                                if (theItem == item.FriendID)
                                    item.HasSendLifeToMe = true;
                            }
                            );
                        }
                        );
                    // Both events fire only after every friend has been checked; an exception
                    // earlier is logged and skips them.
                    RaiseEvent(NotifyEventTypes.RankViewLifeRefresh.ToString(), null);
                    ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                    args.RetType = theType;
                    RaiseEvent(NotifyEventTypes.ActionLoadRecieveLifeList.ToString(), args);
                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }
        }


        /// <summary>
        /// 获取玩家过去一个月送过过体力的好友列表回调
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="responeHashtable"></param>
        private void GetIHaveSendPlayerListRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                try
                {
                    // The reply is not parsed here. It is queued on NetWorkInvoker.Instance.Works
                    // as a NetRETWorks entry tagged with this service and "loadSender", and the
                    // action event is raised right after queuing.
                    NetWorkInvoker.Instance.Works.Add(new NetRETWorks() { Service = SERVNAME, Action = "loadSender", ItemID = string.Empty, RequestTable = responeHashtable });
                    ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                    args.RetType = theType;
                    RaiseEvent(NotifyEventTypes.ActionLoadIHaveSendPlayerList.ToString(), args);
                }
                catch (Exception ex)
                {
                    CommonTrace.Log(ex);
                }
            }

        }

        private void SendLifeRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType== RET_TYPE.SUCESS)
            {
                // The friend list must hold exactly one entry whose FriendID equals ItemID.
                // SingleOrDefault throws when several match, and there is no catch in this
                // handler.
                FriendData currentFrd = ObjectManager.MyFrdModel.FrdList.SingleOrDefault(item => item.FriendID == ItemID);
                currentFrd.IHaveSendLifeToHim = true;
                // SendCountTime is reset to Configs.SendEnergyRecoverTime each time a send
                // succeeds.
                currentFrd.SendCountTime = Configs.SendEnergyRecoverTime;
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergySucess));
                RaiseEvent(NotifyEventTypes.RankViewLifeRefresh.ToString(), null);
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionSendLife.ToString(), args);
            }
            else
            {
                // A failure shows the SendEnergyFailed toast and raises no event.
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
            }
        }

        private void SendLifeByAskRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // Success raises ActionSendLifeByAsk with null args, unlike the handlers that pass
                // a ReturnRetErrorEventArgs.
                RaiseEvent(NotifyEventTypes.ActionSendLifeByAsk.ToString(), null);
            }
            else
            {
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
            }
        }

        private void ReceiveMailAccessoryRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // The reply goes to ReceiveMailCommand, and then ActionDeleteMail carries the
                // count registered from input "3". int.Parse throws if that string is not an
                // integer.
                new ReceiveMailCommand().Excute(responeHashtable);
                RaiseEvent(NotifyEventTypes.ActionDeleteMail.ToString(), new EventMailCountArgs() { mailCount = int.Parse(ItemID) });
            }
            else
            {
                // A failure shows the same SendEnergyFailed text as the energy handlers.
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergyFailed));
            }

        }

        private void RecieveMsgRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                object theMsgs = HashHelper.GetHashtableObject(responeHashtable, "msgs");
                object[] theMsgList = ObjectConvertor<object>.Object2ListObject(theMsgs);
                for (int i = 0; i < theMsgList.Length; i++)
                {
                    Hashtable theMsgItem = ObjectConvertor<object>.Object2Hashtable(theMsgList[i]);

                    MessageStruct theMessage = new MessageStruct();
                    theMessage.Content = HashHelper.GetHashtableObject(theMsgItem, "content").ToString();
                    theMessage.FromPlayerID = HashHelper.GetHashtableObject(theMsgItem, "from_id").ToString();
                    theMessage.SendTime = HashHelper.GetHashtableObject(theMsgItem, "created").ToString();
                    theMessage.IsRead = HashHelper.GetHashtableObject(theMsgItem, "is_read").ToString();
                    // The message ID is its position in the reply, so the third message gets "2",
                    // not a server id.
                    theMessage.ID = i.ToString();
                }

                // ActionRecieveMsg is raised once after the loop, also when the message array is
                // empty.
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionRecieveMsg.ToString(), args);
            }
        }

        private void RecieveLifeRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // Unlike SendLifeRespone, this lookup matches SNSID. Exactly one friend must have
                // it, because SingleOrDefault throws on duplicates.
                FriendData currentFrd = ObjectManager.MyFrdModel.FrdList.SingleOrDefault(item => item.SNSID == ItemID);
                // Clearing HasSendLifeToMe undoes the flag set by
                // GetIHaveRecievePlayerListRespone, and the player gains exactly one energy per
                // successful reply.
                currentFrd.HasSendLifeToMe = false;
                ObjectManager.MyPkgModel.AddEnergy(1);
                RaiseEvent(NotifyEventTypes.RankViewLifeRefresh.ToString(), null);
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionRecieveLife.ToString(), args);
            }
        }

        private void SendMsgRespone(string ItemID,Hashtable responeHashtable,RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // As with the sender list, the reply is queued as a NetRETWorks entry, here tagged
                // "sendMsg", and ActionSendMsg follows; failure does nothing.
                NetWorkInvoker.Instance.Works.Add(new NetRETWorks() { Service = SERVNAME, Action = "sendMsg", ItemID = string.Empty, RequestTable = responeHashtable });
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionSendMsg.ToString(), args);
            }
        }

        private void ClearMsgRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
        {
            if (theType == RET_TYPE.SUCESS)
            {
                // The clear reply is queued the same way under "clearMsg" before ActionClearMsg is
                // raised.
                NetWorkInvoker.Instance.Works.Add(new NetRETWorks() { Service = SERVNAME, Action = "clearMsg", ItemID = string.Empty, RequestTable = responeHashtable });
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionClearMsg.ToString(), args);
            }
        }

        protected override void RegisterEventHandler()
        {
        }

    }
