/*
 * Event payload carrying only the NoticeType, theType, of a notice.
 */
using UnityEngine;

public class UINoticeArgs : NotifyArgs
{
	public NoticeType theType;
}
