/*
 * One row of the growing (skill) shop: the skill's name, level, effect and upgrade price, and its
 * upgrade button. Coins short offers the coin shop.
 */
using UnityEngine;

public class ShopViewGrowingItem : View
{
    public SkillData MyData;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel DetailLabel;
    public UILabel PriceLabel;

    /// <summary>
    /// OnEnable runs each time the row is shown, and this flag keeps the upgrade handler from being
    /// registered twice. The handler stays registered while the row is hidden.
    /// </summary>
    private bool m_hasRegist;

    private void OnEnable()
    {
        if (!m_hasRegist)
        {
            RegistEvent();
            m_hasRegist = true;
        }
    }

    /// <summary>
    /// This must be called after MyData is assigned. OnEnable does not call it, so it only runs
    /// from outside or from the upgrade event.
    /// </summary>
    public void SetData()
    {
        NameLabel.text = MyData.SkillName;
        LevelLabel.text = "LV" + MyData.CurrentLevel + "/" + MyData.maxLevel;
        DetailLabel.text = MyData.SkillDetail;
        // At the top level, for example 5 of 5, the price label reads MAX instead of a number.
        PriceLabel.text = MyData.CurrentLevel < MyData.maxLevel ? MyData.LevelUpPrice.ToString() : "MAX";
    }

    private void MyUpgradeButton()
    {
        if (MyData.CurrentLevel >= MyData.maxLevel)
        {
            return;
        }
        // When coins are short, no request is sent. The player is offered a two-button notice
        // whose OK opens the coin shop.
        if (!ObjectManager.MyPkgModel.CheckCoins(MyData.LevelUpPrice))
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(delegate
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
            }), null, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent), string.Empty);
            return;
        }
        // The labels are not changed here; they refresh only when the ActionSkillUpgrade event
        // arrives.
        ObjectManager.MyPkgModel.RqtUpgradeSkill(MyData.SkillID.ToString(), MyData.CurrentLevel);
    }

    private void SkillUpgradeHandle(NotifyArgs e)
    {
        // Every row refreshes on any skill upgrade, because the event's arguments are not checked
        // against this row's skill.
        SetData();
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionSkillUpgrade.ToString(), SkillUpgradeHandle);
    }
}
