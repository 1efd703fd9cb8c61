/*
 * An invitation panel with two tabs, friends and nearby users. On each enable it opens the tab
 * chosen by SubStatus: NearBy gives the nearby tab, and any other value gives the friends tab. The
 * tab buttons switch by toggling the two drag panels and swapping each tab background's sprite and
 * depth, so the active tab draws on top at 13 over 12.
 */
using UnityEngine;

public class invitationView : MonoBehaviour 
{
    
    public UIMainSubStatus SubStatus;
    public UISprite bg_NearUsersButton;
    public UISprite bg_FriendsButton;
    public GameObject NearDragPanel;
    public GameObject FriendDragPanel;
    private GameObject m_itemPrefab;

    void Awake()
    {

    }

    void OnEnable() 
    {
        if (SubStatus == UIMainSubStatus.NearBy)
        {
            ShowNearby();
        }
        else
        {
            ShowFriends();
        }
    }

    void OnCloseButtonClick()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

  
    void OnFriendsButtonClick()
    {
        ShowFriends();
    }

    void ShowFriends()
    {
        bg_FriendsButton.spriteName = "bg_lanse";
        bg_FriendsButton.depth = 13;
        bg_FriendsButton.transform.eulerAngles = Vector3.zero;
        FriendDragPanel.SetActive(true);
        NearDragPanel.SetActive(false);
        bg_NearUsersButton.spriteName = "huise";
        bg_NearUsersButton.depth = 12;
    }

    void OnNearUsersButtonClick()
    {
        ShowNearby();
    }

    void ShowNearby()
    {
        bg_FriendsButton.spriteName = "huise";
        bg_FriendsButton.depth = 12;
        FriendDragPanel.SetActive(false);
        NearDragPanel.SetActive(true);
        // The friends tab background is flipped 180 degrees about Y while inactive, and
        // ShowFriends resets its rotation to zero.
        bg_FriendsButton.transform.eulerAngles = new Vector3(0,180,0);
        bg_NearUsersButton.spriteName = "bg_lanse";
        bg_NearUsersButton.depth = 13;
    }

}
