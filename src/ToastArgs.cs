/*
 * Defines ToastArgs: springName and content text, with NoticeState inherited from MessageAgrs.
 */
using UnityEngine;

public class ToastArgs : MessageAgrs
{
    public string SpringName;
    public string ContentText;
}
