/*
 * One row in the ask-for-energy list: it shows a friend's name and message, offers an ask button
 * and fetches the friend's avatar. SetData finds the friend's SNS ID and picture URL in the friend
 * model by matching the numeric ID against FriendID strings. LoadPicture queues a download with
 * those values, and the ActionPicLoadOK handler applies the texture when the loaded name matches
 * this row's SNS ID. OnEnable must have run before SetData, because it fetches the button collider
 * that SetData enables.
 */
using UnityEngine;
using Common;

public class GetEnergyFromFrdItemView : View
{

    public UILabel m_friendName;
    public UILabel m_content;
    public GameObject m_clickButton;
    public UILabel m_clickButtonLabel;
    public UITexture m_playerIcon;
    public UISprite m_buttonBG;
    public GameObject HideGroup;
    public AskFriendData m_myData;
    private bool m_bRegistEvent = false;
    private bool m_bLoadPicture = false;
    private string m_SNSID = string.Empty;
    private string m_iconAdress = string.Empty;
    /// <summary>
    /// Null until the first OnEnable; SetData, SetDisableClick and SetHasAsked all dereference it.
    /// </summary>
    private BoxCollider m_collider;

    public void SetData(int index, AskFriendData data)
    {
        m_myData = data;
        m_friendName.text = m_myData.friendName;
        m_content.text = m_myData.content;
        m_clickButtonLabel.text = "索要";
        m_collider.enabled = true;
        transform.name = index.ToString();

        m_buttonBG.spriteName = "btn_goumai";
        m_clickButtonLabel.effectColor = new Color(43 / 255.0f, 110 / 255.0f, 15 / 255.0f, 255 / 255.0f);

        // Reset so a reused row does not keep the previous friend's data; if no friend matches,
        // both values stay empty.
        m_bLoadPicture = false;
        m_SNSID = string.Empty;
        m_iconAdress = string.Empty;
        // The ID is compared as a string: friendID 42 matches FriendID "42".
        FriendData frd = ObjectManager.MyFrdModel.FrdList.Find(friend => friend.FriendID == m_myData.friendID.ToString());
        if (frd != null)
        {
            m_SNSID = frd.SNSID;
            m_iconAdress = frd.PictureURL;
        }

        
    }

    public void SetDisableClick()
    {
        m_collider.enabled = false;
    }

    /// <summary>
    /// Replaces the index name set by SetData with "BeAsked" and leaves the button disabled with
    /// the alternate sprite and outline colour.
    /// </summary>
    public void SetHasAsked()
    {
        transform.name = "BeAsked";
        m_clickButtonLabel.text = "已索要";
        m_collider.enabled = false;

        m_buttonBG.spriteName = "btn_lansegoumai";
        m_clickButtonLabel.effectColor = new Color(0, 126 / 255.0f, 131 / 255.0f, 255 / 255.0f);
    }

    public void LoadPicture()
    {
        // The flag is set only in PicLoadOKHandle, so repeated calls keep queueing until the
        // picture arrives.
        if (!m_bLoadPicture)
        {
           AssetLoadingManager.Instance.AddPicLoading(m_SNSID, m_iconAdress);
        }
    }
   
    void OnEnable()
    {
        if (!m_bRegistEvent)
        {
            m_collider = m_clickButton.GetComponent<BoxCollider>();

            RegistEvent();
            m_bRegistEvent = true;
        }
    }

    void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs args = e as PicLoadOKArgs;
        // Every row receives every load notification; the SNS ID comparison picks out this row's
        // picture.
        if (args.Name == m_SNSID)
        {

            m_playerIcon.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_SNSID];
            m_bLoadPicture = true;
        }
    }

    void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }

}
