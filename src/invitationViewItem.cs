/*
 * One row in the nearby-users list. It shows the player's id and name, enables the invite button
 * only when inviteflag is "0", loads the avatar by SNS ID and sends an invite through
 * AndroidNet_IAroundApi.Instance.
 */
using UnityEngine;

public class invitationViewItem : View 
{
    public NearByPlayerData m_myData;
    public UILabel m_rankLabel;
    public UIButton button;
    public UILabel m_nameLabel;
    public UITexture m_avatar;

    private bool m_bLoadAvatarPic = false;

    public void SetItemData()
    {
        if (m_myData != null)
        {
            m_rankLabel.text = m_myData.id.ToString();
            m_nameLabel.text = m_myData.name;
            // Any other inviteflag value, null included, disables the button.
            button.isEnabled = m_myData.inviteflag == "0"?true:false;
        }
    }

    public void LoadAvatarPicture()
    {
        if (!m_bLoadAvatarPic)
        {
            AssetLoadingManager.Instance.AddPicLoading(m_myData.SNSID, m_myData.iconAddr);
        }
    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        } 
    }

    void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }

    public bool hasRegist
    {
        get;
        set;
    }

    void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs args = e as PicLoadOKArgs;
        // Every row receives every load notification; m_myData must be set before one arrives.
        if (args.Name == m_myData.SNSID)
        {

            m_avatar.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_myData.SNSID];
            m_bLoadAvatarPic = true;
        }
    }

    void OnInvitationButtonClick()
    {
        // long.Parse throws if SNSID is not numeric.
        AndroidNet_IAroundApi.Instance.InviteUser(long.Parse(m_myData.SNSID));
    }
}
