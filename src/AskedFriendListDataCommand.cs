/*
 * Parses the "userList" entry of a hashtable reply into AskFriendData records and passes the
 * rebuilt list to the package model. Each entry is read as an array of name, icon address and
 * numeric ID. Each record's content text is a localized string with the name put in place of
 * "{0}". An entry that fails to convert or cast is logged and skipped, so one bad row does not
 * drop the others.
 */
using System;
using System.Collections.Generic;



public class AskedFriendListDataCommand : Command
{
    /// <summary>
    /// Reused across calls and cleared at the start of each Execute, so the model always receives
    /// only the latest reply's entries.
    /// </summary>
    private List<AskFriendData> friendList = new List<AskFriendData>();
    public void Execute(System.Collections.Hashtable tableInfo)
    {
        friendList.Clear();
        object[] userList = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(tableInfo, "userList"));
        if (userList != null)
        {
            for (int i = 0; i < userList.Length; i++)
            {
                try
                {
                    object[] friendItem = ObjectConvertor<object>.Object2ListObject(userList[i]);
                    AskFriendData friendData = new AskFriendData();
                    friendData.friendName = (string)friendItem[0];
                    friendData.IconAdrs = (string)friendItem[1];
                    friendData.friendID = (int)friendItem[2];
                    friendData.content = CommonTools.LanguageEnumToContentString(LanguageType.AskEnergyFromFrd_Name).Replace("{0}", friendData.friendName);
                    friendList.Add(friendData);
                }
                catch (Exception error)
                {
                    Common.CommonTrace.Log(error);
                }
            }
        }
        // Runs even when "userList" is missing or unconvertible, in which case the model receives
        // an empty list.
        ObjectManager.MyPkgModel.UpdateAskFriendItemList(friendList);
    }
}
