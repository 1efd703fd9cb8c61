/*
 * Shows the friend ranking as pages of 20 items in a draggable panel; pulling the panel past the
 * last item and releasing moves to the next page, and the last page wraps to the first. A
 * remainder of 1 to 7 items is not given a page of its own but joins the previous page. SetData
 * builds or reuses one RankViewRankItem per entry of the sorted friend list when the gate-server
 * friend list arrives. Update keeps the reset countdown label current, checks for the release
 * gesture and scales drag strength. The items' flash effects are shown or hidden by their height
 * within the panel when a drag starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RankView : View
{
    public UIPanel DragPanel;
    public UIDraggablePanel PanelDragScript;
    public UILabel DragFlagLable;
    public UIGrid RankGrid;
    public UILabel NDayWarn;
    public GameObject RemineFreshNextLable;
    public GameObject RemineFreshBeforLable;

    public List<RankViewRankItem> RankItems = new List<RankViewRankItem>();

    private int m_page = 0;
    private PackageModel m_pkgModel;
    private GameObject ItemPrefab;

    private bool hasInitFriends;
    private bool hasRegist = false;
    private bool hasFirstLoadFrdData = false;

    //拖动限制
    private float m_upLimit;
    private float m_downLimit;
    private Vector3 StartPoint;

    //拖动参数
    private Vector3 OldMovePoint;
    /// <summary>
    /// Fewer than 28 items make one page; otherwise the count is divided by 20 and rounded up. For
    /// example, 45 items give 3, though SetPage merges the last 5 into page 1.
    /// </summary>
    private int TottlePage
    {
        get
        {
            int tottlePages = 0;
            if (RankItems.Count < 28)
            {
                tottlePages = 1;
            }
            else
            {
                tottlePages = RankItems.Count / 20;
                if (RankItems.Count % 20 != 0)
                {
                    tottlePages++;
                }
            }
            return tottlePages;
        }
    }
    /// <summary>
    /// Counts the items currently active, which are the ones on the shown page.
    /// </summary>
    private int CurrentPageNum
    {
        get
        {
            int result = 0;
            for (int i = 0; i < RankItems.Count; i++)
            {
                if (RankItems[i].gameObject.activeSelf)
                {
                    result += 1;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Seconds until the next label refresh; Update refreshes when it runs out and sets it back to
    /// 1.
    /// </summary>
    private float m_updateTime = 0;
    /// <summary>
    /// Set once the first four items have loaded their pictures.
    /// </summary>
    private bool hasLoad = false;

    // Use this for initialization
    void Start()
    {
        m_upLimit = DragPanel.transform.localPosition.y;
        m_downLimit = DragPanel.transform.localPosition.y;
        m_downLimit += -751;
        m_downLimit += -194;
        GameObject.Find("AddFriendButton").SetActive(false);
        GameObject.Find("NearByButton").SetActive(false);
    }

    void OnEnable()
    {
        if (!SceneManager.HasShowNoticeInfo)
        {
            if (ObjectManager.MyPkgModel.NoticeInfo.Length > 0)
            {
                SceneManager.UINotice(UINoticeStatus.ShowNoticeInfo, ObjectManager.MyPkgModel.NoticeInfo, string.Empty);
            }
            SceneManager.HasShowNoticeInfo = true;
        }
        if (!hasRegist)
        {
            RegistEventHandler();
            hasRegist = true;
            // The friend list is requested only on first enable; its reply arrives through
            // GetFriendListDataEvent.
            ObjectManager.MyPkgModel.RqtUpdateFrdList();
        }
        else
        {
            // On later enables the grid is only re-laid out once network data has loaded.
            if (Service.HasLoadNetData)
            {
                if (!hasFirstLoadFrdData)
                {
                    hasFirstLoadFrdData = true;
                }
                RankGrid.repositionNow = true;
            }
        }
        // The label is shown only while no ranking items exist yet.
        if (RankItems.Count > 0)
        {
            RemineFreshBeforLable.gameObject.SetActive(false);
        }
        else
        {
            RemineFreshBeforLable.gameObject.SetActive(true);
        }
        RemineFreshNextLable.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (m_updateTime > 0)
        {
            m_updateTime -= Time.deltaTime;
        }
        else
        {
            UpdateResetLabel();
            m_updateTime = 1;
        }
        if (!hasLoad && RankItems.Count > 0)
        {
            // Only the first four items load pictures up front; SetItemHide loads others as they
            // come into view.
            for (int i = 0; i < 4; i++)
            {
                if (i < RankItems.Count)
                {
                    RankItems[i].LoadPicture();
                }
            }
            hasLoad = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The panel must have moved past 125 units per item on the page, less 250, and there
            // must be more than one page. Page numbers advance or wrap to 0; if 0 to 7 items lie
            // beyond the next page's 20, the current page already holds them. With 45 items, page
            // 0 goes to 1 (offset 25), and page 1 wraps to 0 (offset 5).
            if (DragPanel.transform.localPosition.y > -250 + 125 * GetPageItemNum(m_page) && TottlePage > 1)
            {
                if (m_page < TottlePage - 1)
                {
                    int offset = (RankItems.Count - (m_page + 1) * 20);
                    if (offset >= 0 && offset < 8)
                    {
                        m_page = 0;
                    }
                    else
                    {
                        m_page++;
                    }   
                    SetPage(m_page);
                }
                else
                {
                    m_page = 0;
                    SetPage(m_page);
                }
                RemineFreshNextLable.gameObject.SetActive(false);
                // The panel is reset after 0.1 s, which gives SetPage and the grid reposition time
                // to take effect first.
                StartCoroutine(RePositionPanel());
            }
        }
        SetLoadingFlag();
        SetDragStrength();
    }

    private void SetDragStrength()
    {
        // The result grows as the panel nears the release threshold and is capped at 1 but not
        // floored. With 21 slots and y = 2000, t = (-200 + 2625 - 2000) / 250 = 1.7, so it is
        // capped to 1; at y = 2500 it is -0.3.
        float t = (-200 + 125 * GetPageItemNum(m_page) - (DragPanel.transform.localPosition.y));
        t /= 250;
        if (t > 1)
        {
            t = 1;
        }
        PanelDragScript.scale = new Vector3(0, t, 0);
    }
    /// <summary>
    /// The label shows the release prompt once the panel is past the same threshold Update uses,
    /// and the pull-up prompt before that. It is empty when there is only one page.
    /// </summary>
    private void SetLoadingFlag()
    {

        if (TottlePage > 1)
        {
            if (DragPanel.transform.localPosition.y > -250 + 125 * (GetPageItemNum(m_page)))
            {
                DragFlagLable.text = "松手显示下一页";
                RemineFreshNextLable.SetActive(false);
            }
            else
            {
                DragFlagLable.text = "向上拉显示下一页";
                RemineFreshNextLable.SetActive(false);
            }
        }
        else
        {
            DragFlagLable.text = string.Empty;
            RemineFreshNextLable.SetActive(false);
        }

    }

    /// <summary>
    /// Returns the number of items on the page plus one, for use in the pixel thresholds. The page
    /// number is clamped to the last page index. With 45 items on page 1 the offset is 5, so the
    /// result is 25 + 1 = 26; with 40 items on page 1 it is 20 + 1 = 21.
    /// </summary>
    private int GetPageItemNum(int pageNum)
    {
        int result = 0;
        if (RankItems.Count % 20 == 0)
        {
            if (pageNum > RankItems.Count / 20 - 1)
            {
                pageNum = RankItems.Count / 20 - 1;
            }                
        }
        else
        {
            if (pageNum > RankItems.Count / 20)
            {
                pageNum = RankItems.Count / 20;
            }
        }

        int offset = (RankItems.Count - (m_page + 1) * 20);
        if (offset > 0 && offset < 8)
        {
            result = 20 + offset;
        }
        else
        {
            if (20 * (pageNum + 1) > RankItems.Count)
            {
                result = RankItems.Count % 20;
            }
            else
            {
                result = 20;
            }
        }
        result = result + 1;
        return result;
    }
    private void UpdateItem()
    {
        for (int i = 0; i < RankItems.Count; i++)
        {
            if (RankItems[i].gameObject.activeSelf)
            {
                // Runs on each refresh, roughly once a second, for items on the shown page only.
                RankItems[i].SendTimeCountEvent();
            }
        }
    }

    private void UpdateResetLabel()
    {
        // ResetDaysLeft is read as seconds and shown in the largest whole unit: days above 86400,
        // hours above 3600, minutes above 60, then seconds. A negative value falls back to a fixed
        // seven-day text.
        if (ObjectManager.MyPkgModel.ResetDaysLeft > 24*3600)//天
        {
            NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / (24 * 3600)).ToString() + "天后重置";
        }
        else if (ObjectManager.MyPkgModel.ResetDaysLeft > 3600)//时
        {
            NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / 3600).ToString() + "小时后重置";
        }
        else if (ObjectManager.MyPkgModel.ResetDaysLeft > 60)//分
        {
            NDayWarn.text = (ObjectManager.MyPkgModel.ResetDaysLeft / 60).ToString() + "分钟后重置";
        }
        else if (ObjectManager.MyPkgModel.ResetDaysLeft >= 0)//秒
        {
            NDayWarn.text = ObjectManager.MyPkgModel.ResetDaysLeft.ToString() + "秒后重置";
        }
        else
        {
            NDayWarn.text = "7天后重置排行";
        }
        UpdateItem();
    }

    /// <summary>
    /// Loads pictures from the last item back to the first.
    /// </summary>
    private void LoadPictures()
    {
        for (int i = 0; i < RankItems.Count; i++)
        {
            RankItems[RankItems.Count - i - 1].LoadPicture();
        }
    }
    public void SetData()
    {
        // Sorting before the loop ties item index i to the friend's rank position.
        ObjectManager.MyFrdModel.SortFriendsList();
        if (hasInitFriends)
        {
            for (int i = 0; i < ObjectManager.MyFrdModel.FrdList.Count; i++)
            {
                if (i > RankItems.Count - 1)
                {
                    CreateAnRankTableItem(i.ToString(), ObjectManager.MyFrdModel.FrdList[i]);
                }
                else
                {
                    ReSetAnRankTableItem(i, ObjectManager.MyFrdModel.FrdList[i]);
                }
            }
            // Surplus items are destroyed from the end backwards, so RemoveAt does not shift the
            // indices still to be visited.
            for (int i = RankItems.Count - 1; i >= ObjectManager.MyFrdModel.FrdList.Count; i--)
            {
                GameObject.Destroy(RankItems[i].gameObject);
                RankItems.RemoveAt(i);
            }
            RankGrid.repositionNow = true;
        }
        else
        {
            for (int i = 0; i < ObjectManager.MyFrdModel.FrdList.Count; i++)
            {
                CreateAnRankTableItem(i.ToString(), ObjectManager.MyFrdModel.FrdList[i]);
            }
            hasInitFriends = true;
        }
        RemineFreshBeforLable.gameObject.SetActive(false);
    }


    #region 修改

    private void CreateAnRankTableItem(string index, FriendData myData)
    {
        // The prefab is loaded from Resources on first use and cached for later items.
        if (ItemPrefab == null)
        {
            ItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/RankViewRankItem") as GameObject;
        }
        GameObject item = (GameObject)GameObject.Instantiate(ItemPrefab);
        item.transform.parent = RankGrid.transform;
        // Placed far off to the side until the grid repositions it.
        item.transform.localPosition = new Vector3(10000.44f, 0, 0);
        item.transform.localScale = new Vector3(1, 1, 1);
        item.name = myData.SortName;
        RankViewRankItem script = item.GetComponent<RankViewRankItem>();
        script.MyData = myData;
        script.RootPanel = DragPanel;
        RankItems.Add(script);
        script.SetData(int.Parse(index));
    }

    /// <summary>
    /// Activates items from page * 20. The item runs to the end of the list when the remainder is 1
    /// to 7 or the page is the last; otherwise it stops at (page + 1) * 20. With 45 items, page 1
    /// shows items 20 to 44.
    /// </summary>
    private void SetPage(int page)
    {
        int offset = (RankItems.Count - (page + 1) * 20);
        if (offset > 0 && offset < 8)
        {
            for (int i = 0; i < RankItems.Count; i++)
            {
                if (i >= page * 20 && i < RankItems.Count)
                {
                    RankItems[i].gameObject.SetActive(true);
                }
                else
                {
                    RankItems[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if ((page + 1) * 20 > RankItems.Count)
            {
                for (int i = 0; i < RankItems.Count; i++)
                {
                    if (i >= page * 20 && i < RankItems.Count)
                    {
                        RankItems[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        RankItems[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < RankItems.Count; i++)
                {
                    if (i >= page * 20 && i < ((page + 1) * 20))
                    {
                        RankItems[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        RankItems[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        RankGrid.repositionNow = true;
    }
    #endregion

    private IEnumerator RePositionPanel()
    {
        yield return new WaitForSeconds(0.1f);
        DragPanel.GetComponent<UIDraggablePanel>().ResetPosition();
    }

    private void ReSetAnRankTableItem(int i, FriendData myData)
    {
        // A destroyed Unity object compares equal to null, so an item destroyed elsewhere is
        // skipped.
        if (RankItems[i] != null)
        {
            RankItems[i].gameObject.name = myData.SortName;
            RankItems[i].MyData = myData;
            RankItems[i].SetData(i);
        }
    }



    #region Rank事件监听
    /// <summary>
    /// Rerunning OnEnable after login shows a pending notice and refreshes the grid and labels.
    /// </summary>
    public void LoginInitEvent(NotifyArgs e)
    {
        OnEnable();
    }

    /// <summary>
    /// Rebuilds the items, reapplies the current page and then asks the social service to load life
    /// receivers.
    /// </summary>
    private void GetFriendListDataEvent(NotifyArgs e)
    {
        SetData();
        SetPage(m_page);
        RankGrid.repositionNow = true;
        hasInitFriends = true;
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.LoadLifeReciverAction);
    }

    private void MyAddFriend()
    {

    }

    private void NearByButton()
    {

    }
    #endregion

    #region 显示管制
    private void SetFlashSatrt()
    {
        // An item's y within the panel is the panel's y plus the item's local y. The flash is
        // shown only between m_downLimit and m_upLimit.
        CommonTools.ApplyAllItem(RankItems, delegate(RankViewRankItem item)
        {
            if ((DragPanel.transform.localPosition.y + item.transform.localPosition.y) > m_upLimit || (DragPanel.transform.localPosition.y + item.transform.localPosition.y) < m_downLimit)
            {
                item.FlashStart.SetActive(false);
            }
            else
            {
                item.FlashStart.SetActive(true);
            }
        });
    }

    private void SetItemHide()
    {
        CommonTools.ApplyAllItem(RankItems, delegate(RankViewRankItem item)
        {
            // Allows 100 units more above than SetFlashSatrt and loads a picture for each item it
            // shows.
            if ((DragPanel.transform.localPosition.y + item.transform.localPosition.y) > m_upLimit + 100 || (DragPanel.transform.localPosition.y + item.transform.localPosition.y) < m_downLimit)
            {
                item.HideGroup.SetActive(false);
            }
            else
            {
                item.LoadPicture();
                item.HideGroup.SetActive(true);
            }
        });
    }

    /// <summary>
    /// Runs when a drag starts, so flash visibility follows the panel's position at that moment.
    /// </summary>
    private void DragLitsener(NotifyArgs e)
    {
        SetFlashSatrt();
    }
    #endregion
    private void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.ActionGetGateServerFriendList.ToString(), GetFriendListDataEvent);
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
    }
}
