/*
 * Inbox message record with type, sender, icon and text, plus a count field that starts at zero.
 */
using System;

public class MessageData:PkgDataBase
{
    public MessageBoxType Type;
    public string SendTime;
    public string SenderName;
    public string IconAdrs;
    public int ID;
    public string Contents;
    public int count = 0;

}
