/*
 * Gathers references to sub-views in one component, together with a grid and a background object.
 * These include the mission, rank, ready, shop and settings views and the energy, coin, cream and
 * diamond purchase screens.
 */
using UnityEngine;

public class SubView : MonoBehaviour
{
    public MissionView MissionView;
    public RankView RankView;
    public ReadyView ReadyView;
    public RankAndReadyTouchView rankAndReadyTouchView;
    public GameObject Grid;
    public SettingView SettingView;
    public ShopView ShopView;
    public MainView MainView;
    public MessageView MessageView;
    public BuyEnegyView BuyEnegyView;
    public BuyCoinView BuyCoinView;
    public BuyCreamView buyCreamView;
    public DiamondShopView DiamondShopView;
    public PersonalInfoView PersonalInfoView;
    public GetEnergyFromFrdView GetEnergyFromFrdView;
    public HelpView HelpView;
    public PropagandaView PropagandaView;
    public DaylyFeverView DaylyFeverView;
    public NearByView NearByView;
    public invitationView InvitationView;
    public GameObject BGObject;
}
