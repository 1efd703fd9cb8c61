/*
 * One row of the friend ranking: rank, name, score and picture of a friend, and the life button
 * (collect the life the friend sent, or send one, then wait out the cooldown).
 */
using UnityEngine;

public class RankViewRankItem : View
{
    /// <summary>
    /// Must be set before SetData, which reads it with no null check.
    /// </summary>
    public FriendData MyData;
    public UIPanel RootPanel;
    public GameObject FlashStart;
    public GameObject HideGroup;
    public UILabel RankLabel;
    public UILabel NameLabel;
    public UILabel ScoreLabel;
    public UILabel LifeButtonLabel;
    public UITexture Picture;

    private bool m_hasRegist;
    /// <summary>
    /// True once a picture request is queued for the current MyData; SetData clears it so a reused
    /// row asks again.
    /// </summary>
    private bool m_hasLoadPicture;

    private void OnEnable()
    {
        if (!m_hasRegist)
        {
            RegistEvent();
            m_hasRegist = true;
        }
    }

    public void SetData(int index)
    {
        // index is zero-based, so row 0 shows rank 1.
        RankLabel.text = (index + 1).ToString();
        NameLabel.text = MyData.Name;
        ScoreLabel.text = MyData.Score.ToString();
        m_hasLoadPicture = false;
        ShowLife();
    }

    public void LoadPicture()
    {
        if (!m_hasLoadPicture && MyData != null && !string.IsNullOrEmpty(MyData.PictureURL))
        {
            m_hasLoadPicture = true;
            // The request is keyed by SNSID, the same key PicLoadOKHandle matches when
            // ActionPicLoadOK fires.
            AssetLoadingManager.Instance.AddPicLoading(MyData.SNSID, MyData.PictureURL);
        }
    }

    /// <summary>
    /// Called each second by RankView: shows the send cooldown that ClockManager counts down.
    /// </summary>
    public void SendTimeCountEvent()
    {
        ShowLife();
    }

    private void ShowLife()
    {
        if (MyData == null)
        {
            return;
        }
        // A life waiting to be collected takes priority over showing the player's own send
        // cooldown.
        if (MyData.HasSendLifeToMe)
        {
            LifeButtonLabel.text = "收取";
        }
        else if (MyData.IHaveSendLifeToHim)
        {
            // SendCountTime is in seconds, shown as mm:ss; e.g. 125 gives "02:05".
            LifeButtonLabel.text = (MyData.SendCountTime / 60).ToString("D2") + ":" + (MyData.SendCountTime % 60).ToString("D2");
        }
        else
        {
            // NPC friends and the player's own row get an empty button label.
            LifeButtonLabel.text = MyData.IsNPCFriend || MyData.FriendID == PlayerSetting.GameID ? string.Empty : "赠送";
        }
    }

    private void MyLifeButton()
    {
        // Same priority as ShowLife; while the cooldown runs a click does nothing.
        if (MyData.HasSendLifeToMe)
        {
            ObjectManager.MyPkgModel.RqtReceiveEnergy(MyData.SNSID);
        }
        else if (!MyData.IHaveSendLifeToHim && !MyData.IsNPCFriend && MyData.FriendID != PlayerSetting.GameID)
        {
            ObjectManager.MyPkgModel.RqtSendEnergy(MyData.FriendID, "1", string.Empty);
        }
    }

    private void LifeRefreshHandle(NotifyArgs e)
    {
        ShowLife();
    }

    private void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs args = e as PicLoadOKArgs;
        // Every row hears every picture event; only the row whose SNSID matches takes the texture.
        if (args != null && MyData != null && args.Name == MyData.SNSID)
        {
            Picture.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[MyData.SNSID];
        }
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.RankViewLifeRefresh.ToString(), LifeRefreshHandle);
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
}
