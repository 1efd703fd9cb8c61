/*
 * Fills PackageModel's mail list from the getEmails reply ("mails" rows).
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Turns the getEmails reply into MessageData records and hands PackageModel a list that is built
/// fresh on each call, so a reply with no rows still sends an empty list.
/// </summary>
public class MessageDataCommand : Command
{
    public void Execute(Hashtable info)
    {
        List<MessageData> messages = new List<MessageData>();
        // When this yields null, no rows are read and the empty list is still sent below.
        object[] mails = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(info, "mails"));
        if (mails != null)
        {
            foreach (object item in mails)
            {
                Hashtable mail = ObjectConvertor<object>.Object2Hashtable(item);
                MessageData data = new MessageData();
                // Each field is read with ToString, and the numbers with int.Parse, so a row that
                // lacks a key or has a non-numeric type, sender_id or num throws, and no list
                // reaches the model.
                data.Type = (MessageBoxType)int.Parse(mail["type"].ToString());
                data.ID = int.Parse(mail["sender_id"].ToString());
                data.SenderName = mail["sender_name"].ToString();
                data.IconAdrs = mail["icon"].ToString();
                data.SendTime = mail["send_time"].ToString();
                data.Contents = mail["content"].ToString();
                data.count = int.Parse(mail["num"].ToString());
                messages.Add(data);
            }
        }
        ObjectManager.MyPkgModel.UpdateMessageItemList(messages);
    }
}
