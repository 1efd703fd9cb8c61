/*
 * The shop page of the main screen. It holds the shop's choice page and its pet, avatar and
 * growing parts, and on enable shows the one SceneManager.MyShopStatus names.
 */
using UnityEngine;

public class ShopView : View
{
    public GameObject SelectShopGroup;
    public PetViewHandler PetView;
    public AvatarmodelView AvatarView;
    public GrowingModelView GrowingView;

    private void OnEnable()
    {
        ShopStatus status = SceneManager.MyShopStatus;
        SelectShopGroup.SetActive(status == ShopStatus.SelectShop);
        PetView.gameObject.SetActive(status == ShopStatus.Pet);
        AvatarView.gameObject.SetActive(status == ShopStatus.Avatar);
        GrowingView.gameObject.SetActive(status == ShopStatus.Growing);
    }

    private void MyPetShopButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet);
    }

    private void MyAvatarShopButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Pet);
    }

    private void MyGrowingShopButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Pet);
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }
}
