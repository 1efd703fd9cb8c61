/*
 * A paged help screen that filters the help config table by HelpType and shows the matching
 * entries as pages in a grid with a dot indicator. SetData rebuilds the filtered list, reuses or
 * creates page views and destroys any extra ones. It then resets the drag position and points the
 * indicator at page 0. Update watches the centring component and moves the dot when another page
 * is centred, reading the page index from the GameObject name. The return button picks its
 * destination from the help type, and for pets also from the stored shop state and ready flag.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
public class HelpView : View 
{
    public UIPanel DragPanel;
    public UIGrid m_grid;
    public PointPanelController m_pointController;
    public UICenterOnChild m_centerChild;

    private GameObject m_helpItemPrefab;
    private HelpConfigData[] m_helpConfigDataList;
    private List<HelpItemView> m_helpItemViewList;
    private HelpType m_currentHelpTpye;
    private ShopPetStatus m_currentShopPetType;
    private GameObject m_currentCenter;
    private UIDraggablePanel m_dragPanel;
    private List<HelpConfigData> m_dataList;

    /// <summary>
    /// Set from outside through SetIsToReady and read only for the Pet help type on return.
    /// </summary>
    private bool m_isToReady = false;

    void Awake()
    {
        m_dataList = new List<HelpConfigData>();
        m_helpItemViewList = new List<HelpItemView>();
        m_helpConfigDataList = ConfigManager.Instance.HelpDB._dataTable;

        m_dragPanel = DragPanel.GetComponent<UIDraggablePanel>();

        m_helpItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/HelpItem") as GameObject;
        RegistEvent();
    }
	
	public void SetData(HelpType type, ShopPetStatus petViewType)
    {
        m_currentHelpTpye = type;
        m_currentShopPetType = petViewType;
        // Filtered pages keep the config table's order.
        m_dataList.Clear();
        for (int i = 0; i < m_helpConfigDataList.Length; i++)
        {
            if (m_helpConfigDataList[i].Type == type)
            {
                m_dataList.Add(m_helpConfigDataList[i]);
            }
        }
        SetViewData(m_dataList);
        m_pointController.Init(m_dataList.Count);
        m_dragPanel.ResetPosition();
        m_pointController.SetIndex(0);
        // Clip range reset to centre (0, -553) with size 595 by 560.
        DragPanel.clipRange = new Vector4(0,-553,595,560);
    }

    private void RegistEvent()
    {
        
    }

    /// <summary>
    /// Unlike the other list views here, surplus pages are destroyed rather than hidden. They are
    /// first gathered into a separate list so that m_helpItemViewList is not changed while it is
    /// being indexed.
    /// </summary>
    private void SetViewData(List<HelpConfigData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (i < m_helpItemViewList.Count)
            {
                m_helpItemViewList[i].gameObject.SetActive(true);
                m_helpItemViewList[i].SetData(dataList[i]);
            }
            else
            {
                InitHelpItem(i, dataList[i]);
            }
        }
        List<HelpItemView> destorylist = new List<HelpItemView>();
        if (m_helpItemViewList.Count > dataList.Count)
        {
            for (int i = dataList.Count; i < m_helpItemViewList.Count; i++)
            {
                destorylist.Add(m_helpItemViewList[i]);
            }
            foreach (HelpItemView view in destorylist)
            {
                m_helpItemViewList.Remove(view);
                Destroy(view.gameObject);
            }
        }
    }

    private void InitHelpItem(int index, HelpConfigData data)
    {
        if (m_helpItemPrefab != null)
        {
            GameObject go = Instantiate(m_helpItemPrefab)as GameObject;
            go.transform.parent = m_grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            // The index name is what Update parses back. Reused views keep the name from creation,
            // and that still matches their position because the list stays in order.
            go.transform.name = index.ToString();
            HelpItemView view = go.GetComponent<HelpItemView>();
            view.SetData(data);
            m_helpItemViewList.Add(view);
            m_grid.Reposition();
        }

    }

    void MyReturnButton()
    {
        switch (m_currentHelpTpye)
        {
            case HelpType.Prop:
                SceneManager.UIChangeTo(UIStatus.MainView,UIMainSubStatus.Ready,UIGameOverSubStatus.Countting);
                break;
            case HelpType.Avatar:
                SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, false);
                break;
            case HelpType.Pet:
                // When true, the pet shop opens in the Pet state with the flag true; otherwise it
                // opens in the state given to SetData.
                if (m_isToReady)
                {
                    SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet, true);
                }
                else
                {
                    SceneManager.UIChangeToShop(ShopStatus.Pet, m_currentShopPetType, false);
                }
                break;
            // Any other help type returns to the rank sub-view.
            default:
                SceneManager.UIChangeTo(UIStatus.MainView,UIMainSubStatus.Rank,UIGameOverSubStatus.Countting);
                break;
        }
    }
    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }

    void Update()
    {
        if (m_centerChild.centeredObject != null)
        {
            if (m_currentCenter != m_centerChild.centeredObject)
            {
                // int.Parse throws if the centred child's name is not numeric; InitHelpItem names
                // each page by its index.
                int index = int.Parse(m_centerChild.centeredObject.name);
                m_pointController.SetIndex(index);
                m_currentCenter = m_centerChild.centeredObject;
            }
        }
    }
}
