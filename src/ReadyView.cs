/*
 * The Ready page: the boosts for the next run, a row each, of which two may be chosen into
 * SceneManager.SelectedItem (0 = none); MainView's Begin button starts the run with them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReadyView : View
{
    public UITable BoostTable;
    public UILabel SelectedLabel;

    private List<UILabel> m_rows = new List<UILabel>();
    private GameObject m_rowPrefab;

    private void OnEnable()
    {
        if (SceneManager.SelectedItem == null || SceneManager.SelectedItem.Length < 2)
        {
            SceneManager.SelectedItem = new int[2];
        }
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    private void SetData()
    {
        List<BoostData> boosts = ObjectManager.MyPkgModel.BoostList ?? new List<BoostData>();
        for (int i = 0; i < boosts.Count; i++)
        {
            if (i == m_rows.Count)
            {
                if (m_rowPrefab == null)
                {
                    m_rowPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/ReadyBoostItem") as GameObject;
                }
                GameObject row = NGUITools.AddChild(BoostTable.gameObject, m_rowPrefab);
                UIButtonMessage message = row.GetComponent<UIButtonMessage>();
                message.target = gameObject;
                message.functionName = "MyBoostButton";
                m_rows.Add(row.GetComponent<UILabel>());
            }
            BoostData boost = boosts[i];
            bool selected = SceneManager.SelectedItem[0] == boost.ID || SceneManager.SelectedItem[1] == boost.ID;
            m_rows[i].gameObject.name = boost.ID.ToString();
            m_rows[i].text = boost.Name + "  " + boost.Price + "  x" + boost.OwnCount + (selected ? "  √" : string.Empty);
        }
        string names = string.Empty;
        CommonTools.ApplyAllItem(boosts, delegate(BoostData boost)
        {
            if (SceneManager.SelectedItem[0] == boost.ID || SceneManager.SelectedItem[1] == boost.ID)
            {
                names += boost.Name + " ";
            }
        });
        SelectedLabel.text = names;
        BoostTable.repositionNow = true;
    }

    /// <summary>
    /// Chooses the row's boost into a free slot (the second is replaced when both are taken), or
    /// takes it out again when it is chosen already.
    /// </summary>
    private void MyBoostButton(GameObject row)
    {
        BoostData boost = ObjectManager.MyPkgModel.GetBoostByID(int.Parse(row.name));
        int[] slots = SceneManager.SelectedItem;
        if (slots[0] == boost.ID || slots[1] == boost.ID)
        {
            slots[slots[0] == boost.ID ? 0 : 1] = 0;
        }
        else if (boost.LevelLimit > ObjectManager.MyPkgModel.Level)
        {
            SceneManager.ShowToast(string.Empty, "需要等级" + boost.LevelLimit);
        }
        else
        {
            slots[slots[0] == 0 ? 0 : 1] = boost.ID;
        }
        SetData();
    }
}
