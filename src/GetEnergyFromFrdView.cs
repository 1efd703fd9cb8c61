/*
 * The list screen for asking friends for energy. When network data has loaded, each enable syncs a
 * pool of row views with the model's AskFriendItemList. Existing rows are reused and refreshed,
 * missing rows are created, and surplus rows are deactivated rather than destroyed. Row buttons
 * are wired through UIButtonMessage to OnAskButtonClick, which disables that row and sends the
 * request. The ActionAskEnergyOK notify then marks the row that has the remembered friend ID as
 * asked.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetEnergyFromFrdView : View
{
    public UITable DataTable;
    public UIPanel DragPanel;

    private GameObject m_ItemPrefab;
    /// <summary>
    /// Derived in Awake from the drag panel's starting y: a panel at y 0 gives an upper limit of
    /// 192 and a lower limit of -751 - 194 = -945.
    /// </summary>
    private float m_upLimit;
    private float m_downLimit;
    private bool m_bRegistEvnet = false;
    /// <summary>
    /// Holds only the most recent ask; a second click before the reply overwrites it.
    /// </summary>
    private int m_askFriendId;

    List<GetEnergyFromFrdItemView> friendList = new List<GetEnergyFromFrdItemView>();

    void Awake()
    {
        m_ItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/GetEnergyFromFrdItem") as GameObject;
        m_upLimit = DragPanel.transform.localPosition.y;
        m_upLimit += 192;
        m_downLimit = DragPanel.transform.localPosition.y;
        m_downLimit -= 751;
        m_downLimit -= 194;
    }

    void OnEnable()
    {
        if (!m_bRegistEvnet)
        {
            RegistEvent();
            m_bRegistEvnet = true;
        }
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    public void SetData()
    {
        if (ObjectManager.MyPkgModel.AskFriendItemList != null)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.AskFriendItemList.Count; i++)
            {
                // Rows already in the pool are reused by position, so row i always shows list
                // entry i.
                if (i < friendList.Count)
                {
                    friendList[i].gameObject.SetActive(true);
                    friendList[i].SetData(i,ObjectManager.MyPkgModel.AskFriendItemList[i]);

                }
                else
                {
                    InitChildFriendItem(i, ObjectManager.MyPkgModel.AskFriendItemList[i]);
                }
            }
        
            // Surplus rows stay in friendList but are hidden, so a longer list later can reuse
            // them.
            if (friendList.Count > ObjectManager.MyPkgModel.AskFriendItemList.Count)
            {
                for (int i = ObjectManager.MyPkgModel.AskFriendItemList.Count; i < friendList.Count; i++)
                {
                    friendList[i].gameObject.SetActive(false);
                }
            }
        }
        DataTable.Reposition();

        DragLitsener(null);

        // Avatar loading is limited to the first five pooled rows, or all of them when there are
        // five or fewer.
        if (friendList.Count > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                friendList[i].LoadPicture();
            }
        }
        else
        {
            for (int i = 0; i < friendList.Count; i++)
            {
                friendList[i].LoadPicture();
            }
        }
    }

    void InitChildFriendItem(int index, AskFriendData friendData)
    {
        if (m_ItemPrefab != null)
        {
            GameObject newItem = Instantiate(m_ItemPrefab) as GameObject;
            // The whole new hierarchy is moved to the "UI" layer so the UI camera renders it.
            CommonTools.ChangeGameObjectAndItsChildLayer(newItem, "UI");
            newItem.transform.parent = DataTable.transform;
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localScale = Vector3.one;
            newItem.transform.localEulerAngles = Vector3.zero;
            GetEnergyFromFrdItemView view = newItem.GetComponent<GetEnergyFromFrdItemView>();
            view.SetData(index, friendData);
            // The click is routed to this view by method name, so renaming OnAskButtonClick breaks
            // the wiring.
            UIButtonMessage message = view.m_clickButton.GetComponent<UIButtonMessage>();
            message.functionName = "OnAskButtonClick";
            message.target = gameObject;
            DataTable.Reposition();


            friendList.Add(view);
        }
    }
    void OnAskButtonClick(GameObject BtnObj)
    {
        // The button sits three levels below the row object; changing the prefab's nesting breaks
        // this lookup.
        GetEnergyFromFrdItemView view = BtnObj.transform.parent.parent.parent.GetComponent<GetEnergyFromFrdItemView>();
        view.SetDisableClick();
        m_askFriendId = view.m_myData.friendID;
        // The row stays disabled until ActionAskEnergyOK marks it as asked.
        ObjectManager.MyPkgModel.RqtAskEnergy(view.m_myData.friendID);
    }

    void AskEnergyOKHandle(NotifyArgs e)
    {
        foreach (GetEnergyFromFrdItemView view in friendList)
        {
            // Matches by friend ID, so every row showing that friend is marked.
            if (view.m_myData.friendID == m_askFriendId)
            {
                view.SetHasAsked();
                DragLitsener(e);
            }
        }
        DataTable.Reposition();
    }

    void DragLitsener(NotifyArgs e)
    {
    }

    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.EnergyShop, UIGameOverSubStatus.Countting);
    }


    void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionAskEnergyOK.ToString(), AskEnergyOKHandle);
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
    }
}
