/*
 * The mailbox page: the mails of PackageModel.MessageItemList, each row with its button. A friend's
 * life is collected (receiveLife), a friend's ask for life is answered (sendLife2), and a system
 * gift is claimed (receiveEmailPrize). A mail that went through leaves the list, and the new mail
 * count is announced.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the mailbox and acts on each mail. Rows are built from a prefab once and then reused, and
/// each is named by its index into MessageItemList. A click sends the request that fits the mail's
/// type. A life mail stays pending until the reply event arrives and is then removed. Every removal
/// redraws the list, so row names match list indices again, and then raises the new count.
/// </summary>
public class MessageView : View
{
    public UITable MailTable;
    public UILabel EmptyLabel;

    private List<UILabel> m_rows = new List<UILabel>();
    private GameObject m_rowPrefab;
    private MessageData m_pendingMail;
    private bool m_hasRegist;

    private void OnEnable()
    {
        // Handlers are added once per view instance, so enabling the page again does not add them
        // a second time.
        if (!m_hasRegist)
        {
            RegistEvent();
            m_hasRegist = true;
        }
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    private void SetData()
    {
        List<MessageData> mails = ObjectManager.MyPkgModel.MessageItemList ?? new List<MessageData>();
        for (int i = 0; i < mails.Count; i++)
        {
            // A row is made only when the list outgrows the rows already built. For example, with
            // 3 rows and 5 mails, rows 3 and 4 are made and the first three are reused.
            if (i == m_rows.Count)
            {
                if (m_rowPrefab == null)
                {
                    m_rowPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/MessageItem") as GameObject;
                }
                GameObject row = NGUITools.AddChild(MailTable.gameObject, m_rowPrefab);
                UIButtonMessage message = row.GetComponent<UIButtonMessage>();
                message.target = gameObject;
                message.functionName = "MyMailButton";
                m_rows.Add(row.GetComponent<UILabel>());
            }
            // MyMailButton parses this name back as the list index, so it is reset on every
            // redraw.
            m_rows[i].gameObject.name = i.ToString();
            m_rows[i].gameObject.SetActive(true);
            m_rows[i].text = mails[i].SenderName + ": " + mails[i].Contents + "  [" + ButtonText(mails[i].Type) + "]";
        }
        for (int i = mails.Count; i < m_rows.Count; i++)
        {
            m_rows[i].gameObject.SetActive(false);
        }
        EmptyLabel.text = mails.Count == 0 ? "没有邮件" : string.Empty;
        MailTable.repositionNow = true;
    }

    private string ButtonText(MessageBoxType type)
    {
        switch (type)
        {
            case MessageBoxType.BeAskedEnergy:
                return "赠送";
            default:
                return "领取";
        }
    }

    private void MyMailButton(GameObject row)
    {
        // NGUI's UIButtonMessage passes the clicked row, whose name is its index in
        // MessageItemList.
        int index = int.Parse(row.name);
        MessageData mail = ObjectManager.MyPkgModel.MessageItemList[index];
        switch (mail.Type)
        {
            case MessageBoxType.BeGaveEnergy:
            case MessageBoxType.AskedEnergySuccess:
                // Only one mail is held as pending. A second life click before the reply replaces
                // it, and the reply then removes that later mail.
                m_pendingMail = mail;
                ObjectManager.MyPkgModel.RqtGetEnergy(mail.ID, mail.SendTime);
                break;
            case MessageBoxType.BeAskedEnergy:
                m_pendingMail = mail;
                ObjectManager.MyPkgModel.RqtSendLiftByAsk(mail.ID.ToString(), mail.SendTime);
                break;
            default:
                // A gift mail is not held as pending. DeleteMailHandle removes a mail by the index
                // that an ActionDeleteMail event carries.
                ObjectManager.MyPkgModel.RqtMailAccessory(mail.ID.ToString(), mail.SendTime, index.ToString());
                break;
        }
    }

    private void RemoveMail(MessageData mail)
    {
        List<MessageData> mails = ObjectManager.MyPkgModel.MessageItemList;
        // Nothing is redrawn or raised when the mail is null or already gone, for example when a
        // reply event arrives with no pending mail.
        if (mail == null || mails == null || !mails.Remove(mail))
        {
            return;
        }
        SetData();
        // mailCount is the new length. If this view's own DeleteMailHandle receives the event,
        // that value is one past the last index, fails its range check, and removes nothing more.
        RaiseEvent(NotifyEventTypes.ActionDeleteMail.ToString(), new EventMailCountArgs { mailCount = mails.Count });
    }

    private void PendingMailDoneHandle(NotifyArgs e)
    {
        MessageData mail = m_pendingMail;
        // The pending mail is cleared before removal, so a repeated reply event finds nothing to
        // remove.
        m_pendingMail = null;
        RemoveMail(mail);
    }

    private void DeleteMailHandle(NotifyArgs e)
    {
        int index = ((EventMailCountArgs)e).mailCount;
        List<MessageData> mails = ObjectManager.MyPkgModel.MessageItemList;
        if (mails != null && index >= 0 && index < mails.Count)
        {
            RemoveMail(mails[index]);
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionGetEnergy.ToString(), PendingMailDoneHandle);
        AddEventHandler(NotifyEventTypes.ActionSendLifeByAsk.ToString(), PendingMailDoneHandle);
        AddEventHandler(NotifyEventTypes.ActionDeleteMail.ToString(), DeleteMailHandle);
    }
}
