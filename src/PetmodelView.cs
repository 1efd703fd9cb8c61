/*
 * The pet page of the shop: a carousel of the owned pets' icons (driven by MyGrid), the chosen
 * pet's name, level and skills, the button that puts it to use, and the pet egg buttons.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the pet the player has chosen and keeps its icons in step with PetList; the pet events
/// registered below redraw it while the page is active.
/// </summary>
public class PetmodelView : View
{
    /// <summary>
    /// One entry per icon created so far, at the same index as m_pets; entries are only ever added,
    /// never removed.
    /// </summary>
    public List<PetItemData> ThePetList = new List<PetItemData>();
    /// <summary>
    /// Index into m_pets and ThePetList of the pet whose details are shown; SetData moves it to the
    /// pet flagged IsUsing.
    /// </summary>
    public int CurrentPetIndex;

    public GameObject IconRoot;
    public UILabel PetNameLable;
    public UILabel PetLevelLable;
    public UILabel PetDetailLable;
    public UILabel PetSkillDetailLable;
    public UILabel UseButtonLable;

    /// <summary>
    /// The PetData each icon shows, at the same index as ThePetList; CreateAPetIcon appends and
    /// SetData overwrites.
    /// </summary>
    private List<PetData> m_pets = new List<PetData>();
    private MyGrid m_grid;
    private GameObject m_iconPrefab;
    /// <summary>
    /// OnEnable runs each time the page is shown, so this keeps the three handlers from being added
    /// more than once.
    /// </summary>
    private bool m_hasRegist;

    private void OnEnable()
    {
        if (!m_hasRegist)
        {
            RegistEvent();
            m_hasRegist = true;
        }
        // Before the network data is loaded the page is left as it is; it fills on a later enable
        // or on a pet event.
        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    /// <summary>
    /// One icon per owned pet, in PetList order; the carousel is added to IconRoot once.
    /// </summary>
    private void SetData()
    {
        if (m_grid == null)
        {
            // Unity defers Awake and OnEnable of a component added to an inactive object, so
            // MyGrid's run on reactivation, after MyPetModelView and MoveObject are set.
            IconRoot.SetActive(false);
            m_grid = IconRoot.AddComponent<MyGrid>();
            m_grid.MyPetModelView = this;
            m_grid.MoveObject = IconRoot;
            IconRoot.SetActive(true);
        }
        List<PetData> pets = ObjectManager.MyPkgModel.PetList;
        if (pets == null)
        {
            return;
        }
        for (int i = 0; i < pets.Count; i++)
        {
            // Icons are made lazily. When i reaches the icon count, one more is created, and that
            // also appends to m_pets so the index below is in range. E.g. with 2 icons and 3 pets,
            // i = 2 creates the third.
            if (i == ThePetList.Count)
            {
                CreateAPetIcon(pets[i]);
            }
            m_pets[i] = pets[i];
            PetIconItemView icon = ThePetList[i].IconObject.GetComponent<PetIconItemView>();
            icon.MyData = pets[i];
            icon.Sedata();
            // With several pets flagged IsUsing the last wins; with none, CurrentPetIndex keeps
            // its old value.
            if (pets[i].IsUsing)
            {
                CurrentPetIndex = i;
            }
        }
        if (CurrentPetIndex >= ThePetList.Count)
        {
            CurrentPetIndex = 0;
        }
        // Lays out the icons again, since new ones may have been added.
        m_grid.RepositionNow = true;
        SetPetViewData();
    }

    private void CreateAPetIcon(PetData data)
    {
        if (m_iconPrefab == null)
        {
            m_iconPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/PetIconItem") as GameObject;
        }
        GameObject icon = NGUITools.AddChild(IconRoot, m_iconPrefab);
        // The icon is named after the PetID.
        icon.name = data.PetID.ToString();
        icon.GetComponent<PetIconItemView>().Grid = m_grid;
        icon.GetComponent<UIButtonMessage>().functionName = "ClickOn2";
        ThePetList.Add(new PetItemData { IconObject = icon });
        m_pets.Add(data);
    }

    public void SetPetViewData()
    {
        // With no pets yet, or a stale index, the labels keep what they showed.
        if (CurrentPetIndex < 0 || CurrentPetIndex >= m_pets.Count)
        {
            return;
        }
        PetData data = m_pets[CurrentPetIndex];
        PetNameLable.text = data.PetName;
        PetLevelLable.text = "LV" + data.PetLevel;
        PetDetailLable.text = data.PetDetail;
        PetSkillDetailLable.text = data.SkillDetail;
        UseButtonLable.text = data.IsUsing ? "使用中" : "使用";
    }

    private void MyUseButton()
    {
        // Only a pet not already in use is requested; the page redraws when EventUsePet reaches
        // PetChangeHandle.
        if (CurrentPetIndex < m_pets.Count && !m_pets[CurrentPetIndex].IsUsing)
        {
            ObjectManager.MyPkgModel.RqtChoosePet(m_pets[CurrentPetIndex].PetID.ToString());
        }
    }

    private void MyBuyEggButton()
    {
        // Index 0 is the plain egg and 1 the super egg, as places in PetEggList.
        BuyEgg(0);
    }

    private void MyBuySuperEggButton()
    {
        BuyEgg(1);
    }

    /// <summary>
    /// Buys the egg at that place of PetEggList if its price (coins, diamonds, else cream) is there.
    /// </summary>
    private void BuyEgg(int index)
    {
        List<PetEggData> eggs = ObjectManager.MyPkgModel.PetEggList;
        // No list or no egg at that place: nothing happens and no toast is shown.
        if (eggs == null || index >= eggs.Count)
        {
            return;
        }
        PetEggData egg = eggs[index];
        bool canPay;
        // Any PriceType other than Coin or Diamond is checked against creams.
        if (egg.PriceType == PriceType.Coin)
        {
            canPay = ObjectManager.MyPkgModel.CheckCoins(egg.PetPrice);
        }
        else if (egg.PriceType == PriceType.Diamond)
        {
            canPay = ObjectManager.MyPkgModel.CheckDiamond(egg.PetPrice);
        }
        else
        {
            canPay = ObjectManager.MyPkgModel.CheckCreams(egg.PetPrice);
        }
        if (canPay)
        {
            ObjectManager.MyPkgModel.RqtBuyPetEgg(egg.EggID.ToString());
        }
        else
        {
            SceneManager.ShowToast(string.Empty, "价格不足");
        }
    }

    private void PetChangeHandle(NotifyArgs e)
    {
        // Events are ignored while the page is hidden; OnEnable reloads it when shown again.
        if (gameObject.activeInHierarchy)
        {
            SetData();
        }
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.EventUsePet.ToString(), PetChangeHandle);
        AddEventHandler(NotifyEventTypes.ActionGetAPet.ToString(), PetChangeHandle);
        AddEventHandler(NotifyEventTypes.ActionPetLevelUp.ToString(), PetChangeHandle);
    }
}
