/*
 * Defines MessageAgrs, the NoticeState base that the popup and toast args extend.
 */
using UnityEngine;

public class MessageAgrs : NotifyArgs
{
   public UINoticeStatus NoticeState;
}
