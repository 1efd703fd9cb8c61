/*
 * Loads the player's friend list from the social service one page at a time and shows it in a
 * recycled grid of ten rows. On first enable it requests page one, shows a loading notice and
 * waits for the success event; each parsed page is appended to mDataList and redrawn through
 * UpdateView. When the scroll view raises ActionItemEnd, ItemEnd requests the next page until
 * TotalPageCount is passed, then marks the list finished. Later enables skip the request and only
 * redraw the rows already held.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System;

public class FriendsDrag : View {

    private GameObject mTemplate;
    public UIGrid mGird;
    private List<Friend> mDataList = new List<Friend>();
    /// <summary>
    /// Number of row objects built once in InitList, and also the page size, so rows are recycled
    /// instead of created per friend.
    /// </summary>
    private int mMaxShowCount = 10;

    /// <summary>
    /// Set from every page response; ItemEnd compares currentPage against it to decide whether
    /// another request is due.
    /// </summary>
    private int TotalPageCount;
    /// <summary>
    /// Next page to request; Awake starts it at 1 and each parsed response advances it.
    /// </summary>
    private int currentPage = 0; // for default net get
    private int pageSize = 0;

    private Vector3 panelPos;
    private Vector4 panelClip;

    /// <summary>
    /// True until the first redraw fills the visible rows; it also decides whether OnEnable
    /// requests data or only redraws.
    /// </summary>
    private bool FirstLoad = true;

    private static List<Friend> ScrollingMsgList = new List<Friend>();
   
    void Awake() 
    { 
    
        currentPage = 1;
        pageSize = mMaxShowCount;
    }

    void OnEnable()
    { 
        //绑定数据
        AddEventHandler(NotifyEventTypes.ActionItemEnd.ToString(), ItemEnd);
       
       if (FirstLoad)
       {
           AndroidNet_IAroundApi.Instance.GetFriend(currentPage, pageSize);

           SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
           // Only the ActionItemEnd handler is removed in OnDisable, so this binding stays in
           // place for the pages that ItemEnd requests later.
           AddEventHandler(NotifyEventTypes.ActionGetIAroundFriendSucess.ToString(),OnGetIAroundFriendSucess);
        }
        else {
            StartCoroutine("UpdateView");
        }
    }
    //事件调用
    
    void OnGetIAroundFriendSucess(NotifyArgs e)
    {
        SDKReturnEventArgs msg = e as SDKReturnEventArgs;
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        //解析 json
        Friends RankData = JsonConvertor<Friends>.Json2Object(msg.JsonResult);
        // On a parse failure the page counter is not advanced, so the next ItemEnd requests the
        // same page again.
        if (RankData == null)
        {

            Debug.Log("解析失败" + msg.JsonResult);
            return;
        }
        //TotalPageCount = 总页数 = (记录数 + 每页记录数 - 1) / 每页记录数
        TotalPageCount = (RankData.amount + RankData.pagesize - 1) / RankData.pagesize;
        currentPage++;

        int l_Count = RankData.users.Count;

        for (int i = 0; i < l_Count; i++)
        {
            Debug.Log(RankData.users[i].user.nickname);
            mDataList.Add(RankData.users[i]);
        }
        StartCoroutine(UpdateView());
       
    }

    //滚动赋值用。
    void ItemEnd(NotifyArgs e){
        // With 3 pages, currentPage is 2 after page 1, so pages 2 and 3 are requested; once it
        // reaches 4 the view is told all pages are loaded and the loading notice is closed.
        if (currentPage <= TotalPageCount)
        {
            AndroidNet_IAroundApi.Instance.GetFriend(currentPage, pageSize);
        }
        else {
            LoopScrollView view = mGird.GetComponent<LoopScrollView>();

            view.AllPageEnd = true;

            SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        }
    }
    IEnumerator AddTestData()
    {
        float delay = UnityEngine.Random.Range(0.1f, 2.0f);
        yield return new WaitForSeconds(delay);
        RaiseEvent(NotifyEventTypes.ActionGetIAroundFriendSucess.ToString(), new SDKReturnEventArgs { JsonResult = string.Empty });

    }

    IEnumerator UpdateView()
    {
        // mTemplate doubles as the built-once flag: the first call builds the ten rows and lays
        // out the grid before the list size is set.
        if (mTemplate == null)
        {
            yield return StartCoroutine(InitList());
            mGird.Reposition();
        }
        UpdateListView();
    }
    void UpdateListView()
    {
        LoopScrollView view = mGird.GetComponent<LoopScrollView>();
        // Passes the total friend count so the loop view knows how far it may scroll; rows outside
        // the first screen are filled later through OnChangeItem.
        view.UpdateList(mDataList.Count);

        if (FirstLoad)
        {
            FirstLoad = false;
            InitAllUIItem(view);
        }
    }

    void InitAllUIItem(LoopScrollView view)
    {
        
        // Fills only rows that have data; with fewer friends than rows, the extra rows keep their
        // template content. Shown ids are 1-based, so index 0 shows as 1.
        List<UIItem> dataSetForUI = view.GetList();

        for (int i = 0; i < dataSetForUI.Count; i++)
        {
            GameObject itemGo = dataSetForUI[i].gameObject;
            if (i < mDataList.Count)
            {
                int intdistance;
                int.TryParse(mDataList[i].distance, out intdistance);

                int intnumber;
                int.TryParse(mDataList[i].score, out intnumber);
                itemGo.GetComponent<invitationViewItem>().m_myData =
                                      new NearByPlayerData
                                      {
                                          name = mDataList[i].user.nickname,
                                          id = i+1,
                                          iconAddr = mDataList[i].user.icon,
                                          SNSID = mDataList[i].user.userid,
                                          inviteflag = mDataList[i].inviteflag,
                                      };
                itemGo.GetComponent<invitationViewItem>().SetItemData();
                itemGo.GetComponent<invitationViewItem>().LoadAvatarPicture();
            }
        }
    }

    IEnumerator InitList()
    {
        //避免重复加载
        if (mTemplate != null)
        {
            yield break;
        }
        //第一次加载，优先加载可见数据
        //1、第一次加载，初始化滚动列表
        mTemplate = Resources.Load("invitationViewItem") as GameObject;

        for (int index = 0; index < mMaxShowCount; ++index)
        {
            NGUITools.AddChild(mGird.gameObject, mTemplate);
        }

        //2、初始化滚动加载
        LoopScrollView view = mGird.gameObject.AddComponent<LoopScrollView>();
            // The loop view calls OnChangeItem on this object by name whenever it recycles a row.
            view.Init(this.gameObject, "OnChangeItem");
           
    }
    //滚动结束事件
    void OnChangeItem(GameObject go)
    {
        // The row's object name holds its data index; int.Parse throws if the name is not numeric,
        // and indexes past the loaded data leave the row untouched.
        int id = int.Parse(go.name);

        if (id >= mDataList.Count)
        {
            return;
        }
        int intdistance;
        int.TryParse(mDataList[id].distance, out intdistance);

        int intnumber;
        int.TryParse(mDataList[id].score, out intnumber);
        go.GetComponent<invitationViewItem>().m_myData =
                                      new NearByPlayerData
                                      {
                                          name = mDataList[id].user.nickname,
                                          id = id+1,
                                          iconAddr = mDataList[id].user.icon,
                                          SNSID = mDataList[id].user.userid,
                                          inviteflag = mDataList[id].inviteflag,
                                      };
        go.GetComponent<invitationViewItem>().SetItemData();
        go.GetComponent<invitationViewItem>().LoadAvatarPicture();
    }

    //解除注册
    void OnDisable() 
    {
        RemoveEventHandler(NotifyEventTypes.ActionItemEnd.ToString(), ItemEnd);
    }
}
