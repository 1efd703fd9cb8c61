/*
 * Bundles the target UI state with optional sub-states, shop and pet views, help and propaganda
 * types, friend and avatar data, a ready flag and the source page.
 */
using UnityEngine;

public class UIChangeStateArgs : NotifyArgs
{
	public UIStatus UIState;
	public UIMainSubStatus SubUIState;
	public UIGameOverSubStatus UIGameOverSubStatu;
	public ShopStatus ShopStatus;
	public FriendData FriendData;
	public AvatarData AvatarData;
	
	
	
	public HelpType HelpViewType;
	
	public ShopPetStatus PetViewStatus;
	public PropagandaType PropagandaViewType;
	
	public bool IsToReady;

	public FromPage fromPage;
}
