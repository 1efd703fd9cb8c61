/*
 * The nearby players page: PackageModel.NearByPlayerList (sorted by score), a row each, with
 * the invite button of the row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists nearby players from PackageModel, reusing rows built from the invitationViewItem prefab
/// and hiding the spare ones. The page registers no events, so it shows the list as it stood when
/// last enabled.
/// </summary>
public class NearByView : View
{
    public UIGrid PlayerGrid;

    private List<invitationViewItem> m_rows = new List<invitationViewItem>();
    private GameObject m_rowPrefab;

    private void OnEnable()
    {
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    private void SetData()
    {
        List<NearByPlayerData> players = ObjectManager.MyPkgModel.NearByPlayerList ?? new List<NearByPlayerData>();
        for (int i = 0; i < players.Count; i++)
        {
            // A row is made only when the list outgrows the rows already built. For example, 4
            // rows and 6 players make rows 4 and 5.
            if (i == m_rows.Count)
            {
                if (m_rowPrefab == null)
                {
                    m_rowPrefab = Resources.Load("invitationViewItem") as GameObject;
                }
                m_rows.Add(NGUITools.AddChild(PlayerGrid.gameObject, m_rowPrefab).GetComponent<invitationViewItem>());
            }
            m_rows[i].gameObject.name = i.ToString();
            m_rows[i].gameObject.SetActive(true);
            // m_myData is set before SetItemData is called, because that method fills the row from
            // it.
            m_rows[i].m_myData = players[i];
            m_rows[i].SetItemData();
        }
        // Spare rows are hidden rather than destroyed, so a later, longer list can reuse them.
        for (int i = players.Count; i < m_rows.Count; i++)
        {
            m_rows[i].gameObject.SetActive(false);
        }
        PlayerGrid.repositionNow = true;
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }
}
