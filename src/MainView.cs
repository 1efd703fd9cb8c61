/*
 * Keeps the main screen's top bar and bottom menu in step with MyPkgModel: currency, level and
 * experience labels, achievement and message badges, and an energy icon whose shown value trails
 * the model by one unit every 0.1 s. The first enable binds model properties and notify events
 * once. SetData then redraws everything and starts two coroutines that pick the visible top items
 * and the menu state from SceneManager.SubState. The begin button checks energy and coin before
 * sending GamePrepareCommand. A successful ActionGameReady plays the energy effect and ends in
 * StartJumpingCommand with the reply's boost IDs.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

public class MainView : View
{
	public GameObject Break;
	public UILabel DiamondLable;
	public UILabel CoinNumLable;
	public UILabel CreamNumLable;
	public UILabel ExpNumLable;
	public UILabel EnergyNumLable;
	public UILabel TimeCountLable;
	public UILabel EnergyChangeLable;
	public UISprite EnergyNumSprite;
	public UILabel ExtraEnergyLable;
	public UISprite EnergyFullSprite;
	public UISprite BeginWordSprite;

	public GameObject ExpObject;
	public GameObject DiamondObject;
	public GameObject EnergyObject;
	public GameObject CoinObject;
	public GameObject CreamObject;
	public GameObject TopObject;
	public GameObject MenuGroup;
	public GameObject NoticeAchiGetNumItem;
	public UILabel NoticeAchiGetNumLable;
	public UILabel NoticeMessageNumLabel;
	public GameObject MessageNumGroup;
	public UILabel LVLable;// user level
	public UISprite GetExpBarSprite;// user level exp
	public GameObject DelEnergyEffect;

	public NumChangeAnim CoinAddView;
	public NumChangeAnim DiamondAddView;
	public NumChangeAnim CreamAddView;
	/// <summary>
	/// Guards the one-time setup in OnEnable, so model bindings and event handlers are registered
	/// once.
	/// </summary>
	private bool hasRegist = false;
	/// <summary>
	/// Countdown to the next energy display step in Update; it is reset to 0.1 s after each step.
	/// </summary>
	private float m_scrollDeltaTime = 0.1f;
	/// <summary>
	/// Energy value currently drawn; it trails ObjectManager.MyPkgModel.Energy and moves one unit
	/// per step, so changes scroll instead of jumping.
	/// </summary>
	private int m_viewEnergy = 0;
	/// <summary>
	/// Makes m_viewEnergy start at the model value the first time data is loaded, so the display
	/// doesn't count up from 0.
	/// </summary>
	private bool m_hasInitViewEnergy = false;
	
	/// <summary>
	/// Every 0.1 s, moves m_viewEnergy one unit toward the model energy and redraws. For example,
	/// display 2 with model 5 takes three steps, about 0.3 s. After a decrement the value can't be
	/// below the model, so at most one of the two ifs fires per pass.
	/// </summary>
	void Update()
	{
		if(m_scrollDeltaTime > 0)
		{
			m_scrollDeltaTime -= Time.deltaTime;
		}
		else
		{
			if(m_viewEnergy > ObjectManager.MyPkgModel.Energy)
			{
				m_viewEnergy --;
				SetEnergySprite();
			}
			
			if(m_viewEnergy < ObjectManager.MyPkgModel.Energy)
			{
				m_viewEnergy ++;
				SetEnergySprite();
			}
			m_scrollDeltaTime = 0.1f;
		}
	}
	

	void OnEnable ()
	{
		if (hasRegist==false) {
						// First enable only: hide Break, show the placeholder timer text and
						// register the handlers.
						Break.SetActive (false);
						TimeCountLable.text = "- - : - -";
						RegistEventHandle ();
						hasRegist = true;
			
				}
		
		
		// Nothing is drawn until network data has loaded; LoginInitEvent reruns this method, so a
		// later call can pass this check.
		if (Service.HasLoadNetData) {
						if(m_hasInitViewEnergy == false)
						{
								m_viewEnergy = ObjectManager.MyPkgModel.Energy;
								m_hasInitViewEnergy = true;

						}
						if (ObjectManager.MyPkgModel != null) {
								SetData (null);
								RaiseEvent (NotifyEventTypes.UIMainViewEnable.ToString (), null);
						}
				}
	}
	
	
	/// <summary>
	/// Draws m_viewEnergy as sprite "2_" plus the count, capped at "2_5" with the excess shown as
	/// "+n", so 7 shows 2_5 and +2. Halving the scale right after MakePixelPerfect applies it to
	/// the pixel-perfect size each time, so it doesn't compound across calls.
	/// </summary>
	private void SetEnergySprite()
	{
		//剧情需求 截断体力大于5的显示
		if (m_viewEnergy > 5) {
						EnergyNumSprite.spriteName = "2_5";
						EnergyNumSprite.MakePixelPerfect ();
						EnergyNumSprite.transform.localScale *= 0.5f;
						ExtraEnergyLable.gameObject.SetActive (true);
						ExtraEnergyLable.text = "+" + (m_viewEnergy-5).ToString ();
				} else {
						EnergyNumSprite.spriteName = "2_" + m_viewEnergy.ToString ();
						EnergyNumSprite.MakePixelPerfect ();
						EnergyNumSprite.transform.localScale *= 0.5f;
						ExtraEnergyLable.gameObject.SetActive (false);
				}
		// These follow the model energy, not m_viewEnergy, so the timer hides as soon as energy
		// reaches 5, even while the shown number is still counting.
		TimeCountLable.gameObject.SetActive (ObjectManager.MyPkgModel.Energy < 5);
		EnergyFullSprite.gameObject.SetActive (ObjectManager.MyPkgModel.Energy >= 5);
	}


	/// <summary>
	/// Redraws every top-bar value and badge from MyPkgModel and MyAchiModel. OnEnable passes null,
	/// and it is also the UIMainChange handler.
	/// </summary>
	public void SetData (NotifyArgs e)
	{
		if (ObjectManager.MyPkgModel != null) {		
			
				SetEnergySprite();
				
				// The percentage truncates toward zero: Exp 45 of ExpNeed 60 gives 75%, and 59 of
				// 60 gives 98%.
				ExpNumLable.text = ((int)(((float)ObjectManager.MyPkgModel.Exp) / ((float)ObjectManager.MyPkgModel.ExpNeed) * 100)).ToString () + "%";
				CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString ();
				DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString ();
				CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString ();

				BeginWordSprite.gameObject.SetActive (true);
				
				//user level and exp
				LVLable.text = ObjectManager.MyPkgModel.Level.ToString();
				Transform barTransform = GetExpBarSprite.transform;
				// Bar x scale is 258 times the exp fraction, with y and z kept; Exp 30 of 60 gives
				// 129.
				barTransform.localScale=new Vector3(258f*((float)ObjectManager.MyPkgModel.Exp)/((float)ObjectManager.MyPkgModel.ExpNeed), barTransform.localScale.y, barTransform.localScale.z);
				
				if (ObjectManager.MyAchiModel.AchiOKCount () > 0) {
						NoticeAchiGetNumItem.SetActive (true);
						NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount ().ToString ();
				} else {
						NoticeAchiGetNumItem.SetActive (false);
				}
				
				if (ObjectManager.MyPkgModel.Energy < 5) {
						TimeCountLable.gameObject.SetActive (true);
						EnergyFullSprite.gameObject.SetActive (false);
				} else {
						TimeCountLable.gameObject.SetActive (false);
						EnergyFullSprite.gameObject.SetActive (true);
			}
				// StartCoroutine needs the object active in the hierarchy, so the layout
				// coroutines are skipped when SetData runs while the view is hidden.
				if (gameObject.activeInHierarchy) {
						StartCoroutine (ChangeMainState ());
						StartCoroutine (ChangeMainDownState ());
				}
							
				if (ObjectManager.MyPkgModel.MessageCount > 0) {
						NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString ();
						MessageNumGroup.SetActive (true);
				} else {
						MessageNumGroup.SetActive (false);
				}
		}
	}

	/// <summary>
	/// Waits 0.1 s, then, only while MainState is MainView, picks the top items for the current
	/// SubState. Each branch plays TopItemChange and swaps items at half the clip's length. It does
	/// its remaining changes after a further 0.01 s. Last, TopObject itself is hidden for
	/// PersonalInfo, Help, Propaganda and DaylyFever and shown otherwise.
	/// </summary>
	private IEnumerator ChangeMainState()
	{
		yield return new WaitForSeconds(0.1f);
		var diamondTransform = DiamondObject.transform;
		if(SceneManager.MainState == UIStatus.MainView)
		{
			// Diamond goes to x -180 and Coin to x 200; in the Pet shop Cream is shown in place of
			// Coin.
			if(SceneManager.SubState == UIMainSubStatus.DiamondShop ||
			   SceneManager.SubState == UIMainSubStatus.Shop ||
			   SceneManager.SubState == UIMainSubStatus.AvartarInfo ||
			   SceneManager.SubState == UIMainSubStatus.Mission)
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				diamondTransform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				// y and z come from the diamond item, so the paired items share its row.
				CoinObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				if(SceneManager.MyShopStatus == ShopStatus.Pet)
				{
					CreamObject.SetActive(true);
					CoinObject.SetActive(false);
				}
				else
				{
					CreamObject.SetActive(false);
					CoinObject.SetActive(true);
				}
				yield return new WaitForSeconds(0.01f);
				EnergyObject.SetActive(false);
				ExpObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.CreamShop)
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				diamondTransform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				
				EnergyObject.SetActive(false);
				yield return new WaitForSeconds(0.01f);
				CoinObject.SetActive(false);
				ExpObject.SetActive(false);
				
				CreamObject.SetActive(true);
			}		
			else if(SceneManager.SubState == UIMainSubStatus.EnergyShop)
			{		
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				diamondTransform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				EnergyObject.SetActive(true);
				yield return new WaitForSeconds(0.01f);
				CoinObject.SetActive(false);
				ExpObject.SetActive(false);
				
				CreamObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.Ready)
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				CoinObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.SetActive(true);
				CoinObject.SetActive(true);
				yield return new WaitForSeconds(0.01f);
				DiamondObject.SetActive(false);
				ExpObject.SetActive(false);
				CreamObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.Rank)
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				ExpObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.SetActive(true);
				ExpObject.SetActive(true);
				yield return new WaitForSeconds(0.01f);
				DiamondObject.SetActive(false);
				CoinObject.SetActive(false);
				CreamObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.CoinShop)
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				DiamondObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				CoinObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				DiamondObject.SetActive(true);
				CoinObject.SetActive(true);
				yield return new WaitForSeconds(0.01f);
				EnergyObject.SetActive(false);
				ExpObject.SetActive(false);
				CreamObject.SetActive(false);
			}
			else
			{
				TopObject.animation.Play("TopItemChange");
				yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
				ExpObject.transform.localPosition = new Vector3(-180,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				EnergyObject.transform.localPosition = 
				new Vector3(200,diamondTransform.localPosition.y,diamondTransform.localPosition.z);
				ExpObject.SetActive(true);
				EnergyObject.SetActive(true);
				yield return new WaitForSeconds(0.01f);
				DiamondObject.SetActive(false);
				CoinObject.SetActive(false);
				CreamObject.SetActive(false);
			}
			
			// This runs after the swap waits, so TopObject hides only once half the clip plus 0.01
			// s have passed.
			if(SceneManager.SubState == UIMainSubStatus.PersonalInfo)
			{
				TopObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.Help)
			{
				TopObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.Propaganda)
			{
				TopObject.SetActive(false);
			}
			else if(SceneManager.SubState == UIMainSubStatus.DaylyFever)
			{
				TopObject.SetActive(false);
			}
			else
			{
				TopObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// After 0.1 s, slides the bottom MenuGroup out for PersonalInfo, Help, Propaganda, DaylyFever,
	/// Ready and the Avatar, Pet and Growing shop tabs. It deactivates the group only after
	/// BottomItemOut's full length. Every other state reactivates the group before playing
	/// BottomItemIn, since an inactive object plays no animation. The activeSelf checks keep a menu
	/// already in place from replaying.
	/// </summary>
	private IEnumerator ChangeMainDownState()
	{
		yield return new WaitForSeconds(0.1f);
		{
		if(SceneManager.SubState == UIMainSubStatus.PersonalInfo || SceneManager.SubState == UIMainSubStatus.Help || SceneManager.SubState == UIMainSubStatus.Propaganda || SceneManager.SubState == UIMainSubStatus.DaylyFever)
		{
			if(MenuGroup.activeSelf)
			{
				MenuGroup.animation.Play("BottomItemOut");
				yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
				MenuGroup.SetActive(false);
			}				
		}
		else if(SceneManager.SubState == UIMainSubStatus.Ready)
		{
			if(MenuGroup.activeSelf)
			{
				MenuGroup.animation.Play("BottomItemOut");
				yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
				MenuGroup.SetActive(false);
			}	
	}
	else if(SceneManager.SubState == UIMainSubStatus.Shop)
		{
			if(SceneManager.MyShopStatus == ShopStatus.Avatar || SceneManager.MyShopStatus == ShopStatus.Pet || SceneManager.MyShopStatus == ShopStatus.Growing)
			{
				if(MenuGroup.activeSelf)
				{
					MenuGroup.animation.Play("BottomItemOut");
					yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
					MenuGroup.SetActive(false);
				}				
			}
			else
			{
				if(MenuGroup.activeSelf == false)
				{
					MenuGroup.SetActive(true);
					MenuGroup.animation.Play("BottomItemIn");
					yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
				}
			}
		}
		else
		{
			if(MenuGroup.activeSelf == false)
			{
				MenuGroup.SetActive(true);
				MenuGroup.animation.Play("BottomItemIn");
				yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
			}			
		}
		}
	}
	
	/// <summary>
	/// When SceneManager.isReady is false this only switches to the Ready sub-state. Otherwise,
	/// energy below 1 opens a buy-energy confirm, and enough energy leads to the coin check and
	/// GamePrepareCommand.
	/// </summary>
	void MyBeginButton()
	{
		if (SceneManager.isReady == true) {
						if (ObjectManager.MyPkgModel.Energy < 1) {
								SceneManager.UINotice (UINoticeStatus.TwoButtonConfirm, new OKButton (MyBuyEnergyButton), 
				                       new CancelButton (Cancel), CommonTools.LanguageEnumToContentString (LanguageType.NotEnoughEnergyContent), string.Empty);
						} else {	
								// The prices of both selected items must fit in Coin; prices 100
								// and 50 need at least 150, and an exactly equal balance is
								// enough.
								int consume = 0;
								consume += SceneManager.GetObjectPrice (SceneManager.SelectedItem [0]);
								consume += SceneManager.GetObjectPrice (SceneManager.SelectedItem [1]);
								if (consume <= ObjectManager.MyPkgModel.Coin) {
					
										// The start word stays hidden while the request is out;
										// GameStartEvent shows it again on failure, and
										// PlayEnerfyEffect does so after the effect.
										BeginWordSprite.gameObject.SetActive (false);
										new GamePrepareCommand ().Excute ();
					
								} else {
										SceneManager.UINotice (UINoticeStatus.OneButtonNotice, 
				                       CommonTools.LanguageEnumToContentString (LanguageType.NotEnoughCoinContent), string.Empty);
								}
						}
				} else {
						SceneManager.UIChangeTo (UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
				}
	}
	
	void Cancel()
	{
		SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
	}
	
	void MyMissionButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.Mission, 
										UIGameOverSubStatus.Countting);

	}

	void MySettingButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.Setting, 
										UIGameOverSubStatus.Countting);

	}

	void MyShopButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.Shop, 
										UIGameOverSubStatus.Countting);
	}

	void MyMessageBoxButton()
	{
		ObjectManager.MyPkgModel.RqtUpdateMsgList();
	}

	/// <summary>
	/// Bound to the model's Energy: it toasts a positive change and toggles the timer against the
	/// full icon at 5. The shown number itself is stepped by Update, not here.
	/// </summary>
	void EnergyChangeHandle(NotifyArgs e)
	{
		NumChangeArgs songxian = e as NumChangeArgs;
		
		if(songxian.Num > 0)
		{
			SceneManager.ShowToast("icon_tili","获得"+songxian.Num+"体力");
		}

		if(ObjectManager.MyPkgModel.Energy < 5)
		{
			TimeCountLable.gameObject.SetActive(true);
			EnergyFullSprite.gameObject.SetActive(false);
		}
		else
		{
			TimeCountLable.gameObject.SetActive(false);
			EnergyFullSprite.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Repeats SetData's exp percentage and 258-wide bar math whenever Exp changes.
	/// </summary>
	void ExpChangeHandle(NotifyArgs e)
	{
		ExpNumLable.text = ((int)(((float)ObjectManager.MyPkgModel.Exp) / ((float)ObjectManager.MyPkgModel.ExpNeed) * 100)).ToString () + "%";
		Transform barTransform = GetExpBarSprite.transform;
		barTransform.localScale=new Vector3(258f*((float)ObjectManager.MyPkgModel.Exp)/((float)ObjectManager.MyPkgModel.ExpNeed), barTransform.localScale.y, barTransform.localScale.z);
	}
	
	/// <summary>
	/// With change args, it toasts a gain and plays the CoinAddView roll while that view is active.
	/// The label is set in every case, including a null argument.
	/// </summary>
	void CoinChangeHandle (NotifyArgs e)
	{
				if (e != null) {
						NumChangeArgs songxian = e as NumChangeArgs;
						if(songxian.Num > 0)
						{
						SceneManager.ShowToast("icon_jinbi","获得"+songxian.Num+"金币");
						}
						// Unlike the diamond and cream handlers, a zero change skips the roll.
						if (CoinAddView.gameObject.activeInHierarchy && songxian.Num != 0)
								CoinAddView.ChangeCount (ObjectManager.MyPkgModel.Coin, songxian.Num);
				}
		CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString ();
	}
	
	/// <summary>
	/// Formats the seconds in the args as two-digit mm:ss, so 125 gives 02:05. It only shows the
	/// timer while the shown energy is below 5; hiding is left to the other energy code.
	/// </summary>
	void EnergyTimeCountHandle(NotifyArgs e)
	{
		UIEnergyCountClickArgs energyTime = e as UIEnergyCountClickArgs;
		
		TimeCountLable.text = (energyTime.Time/60).ToString("D2")+":"+(energyTime.Time%60).ToString("D2");
		if(m_viewEnergy < 5)
		{
			TimeCountLable.gameObject.SetActive(true);
			EnergyFullSprite.gameObject.SetActive(false);
		}		
	}
	
	/// <summary>
	/// OK action of the not-enough-energy dialog: shows loading, then calls RqtGetEnergyNum on the
	/// model.
	/// </summary>
	void MyBuyEnergyButton()
	{
		SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
		ObjectManager.MyPkgModel.RqtGetEnergyNum();
	}
	
	/// <summary>
	/// Refreshes the mission list through the SubView on the parent when an achievement completes.
	/// </summary>
	void AchiCompleteConfirmEvent(NotifyArgs e)
	{
		transform.parent.GetComponent<SubView>().MissionView.SetData();
	}

	/// <summary>
	/// Reruns the enable logic, so a view enabled before network data loaded gets filled in.
	/// </summary>
	public void LoginInitEvent(NotifyArgs e)
	{
		OnEnable();
	}
	
	void DiamondChangeHandle (NotifyArgs e)
	{
				if (e != null) {
						NumChangeArgs songxian = e as NumChangeArgs;
						if(songxian.Num > 0)
						{
						SceneManager.ShowToast("icon_zuanshi","获得"+songxian.Num+"钻石");
						}
						// Same flow as the coin handler, but the roll also plays for a zero
						// change.
						if (DiamondAddView.gameObject.activeInHierarchy)
								DiamondAddView.ChangeCount (ObjectManager.MyPkgModel.Diamond, songxian.Num);
				}
		DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString ();
	}
	
	void CreamChangeHandle (NotifyArgs e)
	{
				if (e != null) {
						NumChangeArgs songxian = e as NumChangeArgs;
						if(songxian.Num > 0)
						{
						SceneManager.ShowToast("icon_jinghua","获得"+songxian.Num+"宠物精华");
						}
						if (CreamAddView.gameObject.activeInHierarchy)
								CreamAddView.ChangeCount (ObjectManager.MyPkgModel.Cream, songxian.Num);
				}
		CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString ();
	}

	/// <summary>
	/// On SUCESS, shows Break and runs PlayEnerfyEffect with the same args. On failure, it restores
	/// the start word and hides Break. ERROR_GAME_LIVE and ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN
	/// also show a warning and request life info again after 2 s.
	/// </summary>
	void GameStartEvent(NotifyArgs e)
	{

		ReturnRetErrorEventArgs errorArgs = e as ReturnRetErrorEventArgs;

		if(errorArgs.RetType == RET_TYPE.SUCESS)
		{
			Break.SetActive(true);
			StartCoroutine(PlayEnerfyEffect(e));
		}
		else
		{
			if(errorArgs.RetType == RET_TYPE.ERROR_GAME_LIVE ||
				errorArgs.RetType == RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
			{
				SceneManager.UINotice(UINoticeStatus.Warming, CommonTools.LanguageEnumToContentString(LanguageType.GameRestartContent), string.Empty);				
				StartCoroutine(ResetLifeInfo());
			}
			
			BeginWordSprite.gameObject.SetActive(true);
			Break.SetActive(false);
		}		
	}
	
	
	private IEnumerator ResetLifeInfo()
	{
		yield return new WaitForSeconds(2f);
		ServiceManager.Instance.Request(new ParameterizedThreadStart(ServiceManager.Instance._UserService.GetLifeInfoAction), string.Empty,
										string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	/// <summary>
	/// The loading notice, the energy effect and a life-info request start together. The energy
	/// sound plays at 0.6 s, and at 1.2 s the loading notice is swapped for LoadingWithPet. The
	/// effect is hidden at 3.2 s, after which the boost IDs are built and StartJumpingCommand runs.
	/// </summary>
	private IEnumerator PlayEnerfyEffect(NotifyArgs e)
	{
		SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
		ReturnRetErrorEventArgs errorArgs = e as ReturnRetErrorEventArgs;
		
		DelEnergyEffect.SetActive(true);		
		ServiceManager.Instance.Request(new ParameterizedThreadStart(ServiceManager.Instance._UserService.GetLifeInfoAction), string.Empty,
										string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

		yield return new WaitForSeconds(0.6f);
		AudioManager.Instance.Play(UIAudioTypes.Energy);
		yield return new WaitForSeconds(0.6f);
		SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
		SceneManager.UINotice(UINoticeStatus.LoadingWithPet, string.Empty, string.Empty);
		
		yield return new WaitForSeconds(2f);
		DelEnergyEffect.SetActive(false);
		
		BeginWordSprite.gameObject.SetActive(true);
		
		// ItemID goes from JSON to an object to a string list; each entry must be an integer
		// string for int.Parse below.
		var boostIDs = JsonConvertor<System.Object>.Json2Object(errorArgs.ItemID);
		var boostIDStrs = ObjectConvertor<System.Object>.Object2ListString(boostIDs);

		ChooseData chooseData = new ChooseData();
		chooseData.BoostIDs = new System.Collections.Generic.List<int>();
		for (int i = 0; i < boostIDStrs.Length; i++)
		{
			chooseData.BoostIDs.Add(int.Parse(boostIDStrs[i]));			
		}
		
		new StartJumpingCommand().Execute(chooseData);
	}

	void MyGoToDiamondShop()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.DiamondShop, 
										UIGameOverSubStatus.Countting);
	}

	void MyBuyCoinButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.CoinShop, 
										UIGameOverSubStatus.Countting);	
	}
	
	void MyBuyCreamButton()
	{
		SceneManager.UIChangeTo(UIStatus.MainView, 
										UIMainSubStatus.CreamShop, 
										UIGameOverSubStatus.Countting);	
	}
	/// <summary>
	/// The args' Text picks the layout: "0" gives the exp and energy pair, and anything else gives
	/// the coin and energy pair.
	/// </summary>
	void RankReadyViewChangeEvent(NotifyArgs e)
	{		
		UITipsPopArgs stateArgs = e as UITipsPopArgs;
		
		StartCoroutine(RankChange(stateArgs.Text));
	}
	
	/// <summary>
	/// Toggles the same items with the same timing as ChangeMainState's Rank and Ready branches,
	/// but leaves positions and CreamObject untouched.
	/// </summary>
	private IEnumerator RankChange(string state)
	{
		if(state == "0")
		{
			TopObject.animation.Play("TopItemChange");
			yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
			ExpObject.SetActive(true);
			EnergyObject.SetActive(true);
			yield return new WaitForSeconds(0.01f);
			DiamondObject.SetActive(false);
			CoinObject.SetActive(false);
		}
		else
		{
			//Ready
			TopObject.animation.Play("TopItemChange");
			yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length/2);
			EnergyObject.SetActive(true);
			CoinObject.SetActive(true);
			yield return new WaitForSeconds(0.01f);
			DiamondObject.SetActive(false);
			ExpObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Visibility follows mailCount from the args, but the badge text comes from
	/// MyPkgModel.MessageCount.
	/// </summary>
	void UpdateMailCountHandle(NotifyArgs e)
	{
		EventMailCountArgs updateMail = (EventMailCountArgs)e;

		if(updateMail.mailCount > 0)
		{
			NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString();
			MessageNumGroup.SetActive(true);
		}
		else
		{
			MessageNumGroup.SetActive(false);
		}
				
	}
	
	/// <summary>
	/// Redraws the energy icon from m_viewEnergy after ActionBuyLife; Update keeps stepping it
	/// toward the new model value.
	/// </summary>
	void RefreshEnergyEvent(NotifyArgs e)
	{
		SetEnergySprite();
	}
	
	void AchiCountEvent(NotifyArgs e)
	{
		if (ObjectManager.MyAchiModel.AchiOKCount () > 0) {
						NoticeAchiGetNumItem.SetActive (true);
						NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount ().ToString ();
				} else {
						NoticeAchiGetNumItem.SetActive (false);
				}
	}

	/// <summary>
	/// Called once from OnEnable. BindModel hooks five MyPkgModel property names, and
	/// AddEventHandler hooks eight notify events. UIMainChange goes to SetData, so it reruns the
	/// full redraw and both layout coroutines.
	/// </summary>
	void RegistEventHandle()
	{	
		BindModel(ObjectManager.MyPkgModel,"Energy", EnergyChangeHandle);
		BindModel(ObjectManager.MyPkgModel,"Exp", ExpChangeHandle);
		BindModel(ObjectManager.MyPkgModel,"Coin", CoinChangeHandle);
		BindModel(ObjectManager.MyPkgModel,"Diamond", DiamondChangeHandle);
		BindModel(ObjectManager.MyPkgModel,"Cream", CreamChangeHandle);
		
		AddEventHandler(NotifyEventTypes.UIChangeBetweenRankReady.ToString(),RankReadyViewChangeEvent);
		AddEventHandler(NotifyEventTypes.UIEnergyTimeClick.ToString(),EnergyTimeCountHandle);
		AddEventHandler(NotifyEventTypes.ActionCompleteAchievement.ToString(),AchiCompleteConfirmEvent);
		AddEventHandler(NotifyEventTypes.ActionGameReady.ToString(),GameStartEvent);
		AddEventHandler(NotifyEventTypes.ActionBuyLife.ToString(),RefreshEnergyEvent);
		AddEventHandler(NotifyEventTypes.ActionDeleteMail.ToString(),UpdateMailCountHandle);
		AddEventHandler(NotifyEventTypes.ActionRecieveAchievementGift.ToString(),AchiCountEvent);
		AddEventHandler(NotifyEventTypes.UIMainChange.ToString(),SetData);
	}


}
