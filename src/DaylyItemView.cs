/*
 * One day's cell in a seven-day reward strip, showing the day label and reward amount. It switches
 * between three looks: claimed (flag shown, "on" background), claimable (flag hidden, "on"
 * background) and unavailable (flag hidden, "off" background).
 */
using UnityEngine;

public class DaylyItemView : MonoBehaviour
{
    public UISprite m_flagSprite;
    public UISprite m_bgSprite;
    public UILabel m_daylyLabel;
    public UILabel m_moneyLabel;
    private string[] m_dayToString = { "第一天", "第二天", "第三天", "第四天", "第五天", "第六天", "第七天"};
    public void SetDay(int day)
    {
        // day is 1-based and must be 1 to 7, since it indexes the seven labels at day - 1; day 0
        // or 8 throws.
        m_daylyLabel.text = m_dayToString[day - 1];
        m_moneyLabel.text = PlayerSetting.GetTheDayReward(day).ToString();
    }
    public void SetHasGot()
    {
        m_flagSprite.gameObject.SetActive(true);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }
    public void SetEnableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }
    public void SetDisableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_off";
    }
}
