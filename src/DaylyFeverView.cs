/*
 * Shows daily login reward items numbered by day and claims the current day's reward through the
 * package model.
 */
using UnityEngine;

public class DaylyFeverView : MonoBehaviour
{
    public GameObject IAround;
    public DaylyItemView[] m_daylyItemList;
    private int m_currentDayly;
    private Transform daylyItemGroupTransform;
    private Vector3[] m_itemPosConfig;

    void Awake()
    {
        IAround.SetActive(false);
    }

    /// <summary>
    /// Days before the current one show as claimed, the current day as claimable and later days as
    /// locked. Example: dayly 3 marks items 0 and 1 as got, enables item 2 and disables the rest.
    /// </summary>
    public void SetData(int dayly)
    {
        m_currentDayly = dayly;
        for (int i = 0; i < m_daylyItemList.Length; i++)
        {
            DaylyItemView item = m_daylyItemList[i];
            item.SetDay(i + 1);
            if (i < dayly - 1)
            {
                item.SetHasGot();
            }
            else if (i == dayly - 1)
            {
                item.SetEnableGet();
            }
            else
            {
                item.SetDisableGet();
            }
        }
    }

    bool hasClick = false;
    void OnGetButton()
    {
        // A claim is made only when the day is between 1 and 7 and no earlier claim happened in
        // this instance; hasClick is not reset here.
        if (m_currentDayly >= 1 && m_currentDayly <= 7 && !hasClick)
        {
            hasClick = true;
            DaylyItemView item = m_daylyItemList[m_currentDayly - 1];
            item.SetHasGot();
            ObjectManager.MyPkgModel.RqtGetLoginPrize();
        }
    }
}
