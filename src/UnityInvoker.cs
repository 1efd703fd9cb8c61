/*
 * Drains NetWorkInvoker's result list at one entry per frame and routes each entry first by its
 * Service name, then by its Action name. Do picks the per-service switch for SnsService,
 * InitService or UserService. An entry with any other Service name matches no case and is simply
 * removed.
 */
using Common.DataHandle;
using GameNet.GameNetData;
using System;
using System.Collections.Generic;
using UnityEngine;
using Common.ObjectHandle;
/// <summary>
/// 处理当前一系列请求的返回值，分为Action级别和Service级别两块，Service是各个大模块的功能入口名。
/// </summary>

public class UnityInvoker : View
{
    private static Dictionary<string, int> gainCounts;
    private static Dictionary<string, int> sendCounts;
    private static Dictionary<string, int> receiveCounts;
    private static Dictionary<string, int> messageCounts;
    #region public function

    // Update is called once per frame
    void Update()
    {
        // Only index 0 is taken per frame, so a burst of N results takes N frames to clear.
        if (NetWorkInvoker.Instance.Works.Count > 0)
        {
            Do(NetWorkInvoker.Instance.Works[0]);
            // RemoveAt runs only after Do returns, so an exception in Do leaves the same entry at
            // the front for the next frame.
            NetWorkInvoker.Instance.Works.RemoveAt(0);
        }
    }

    #endregion
    #region private function

    private void Do(NetRETWorks _NetRETWorks)
    {
        // Service names are compared as exact, case-sensitive strings.
        switch (_NetRETWorks.Service)
        {
            case "SnsService":
                SwitchSnsServiceAction(_NetRETWorks);
                break;
            case "InitService":
                SwitchInitServiceAction(_NetRETWorks);
                break;
            case "UserService":
                SwitchUserServiceAction(_NetRETWorks);
                break;
        }
    }

    /// <summary>
    /// Called only from Do, for entries whose Service is "SnsService".
    /// </summary>
    private void SwitchSnsServiceAction(NetRETWorks _NetRETWorks)
    {
        // Each switch compares the Action string exactly; unknown actions go to default.
        switch (_NetRETWorks.Action)
        {
            case "login":
                break;
            case "getFriendList":
                break;
            case "getWorldRank":
                break;
            case "submitScore":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reached only for "UserService" entries. Action names such as "buyItem" and "buyAndUseItem"
    /// are separate exact cases, not prefixes.
    /// </summary>
    private void SwitchUserServiceAction(NetRETWorks _NetRETWorks)
    {
        switch (_NetRETWorks.Action)
        {
            case "chargeStar":
                break;
            case "buyLife":
                break;
            case "buyCoin":
                break;
            case "checkOrder":
                break;
            case "playGame":
                break;
            case "getAchievePrize":
                break;
            case "finishAchieve":
                break;

            case "exchangeAvatar":
                break;

            case "useAvatar":
                break;
            case "clearMsg":
                break;
            case "buyAndUseItem":
                break;

            case "upgradeProperty":
                break;
            case "sendMsg":
                break;
            case "buyAvatar":
                break;
            case "gameOver":
                break;
            case "buyItem":
                break;
            case "loadMsg":
                break;
            case "sendLife":
                break;
            case "loadReciver":
                break;
            case "reciveLife":
                break;
            case "loadSender":
                break;
            case "buyAndUpgradeProperty":
                break;
            case "finishTask":
                break;
            case "usePet":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reached only for "InitService" entries.
    /// </summary>
    private void SwitchInitServiceAction(NetRETWorks _NetRETWorks)
    {
        switch (_NetRETWorks.Action)
        {
            case "loginGame":
                break;
            case "serverTime":
                break;
            default:
                break;
        }
    }

    #endregion
}
