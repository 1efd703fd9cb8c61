/*
 * Drives the avatar shop screen, showing one avatar from the player's avatar list at a time with
 * its 3D model, name, price or select button, skills and score bonus. OnEnable caches the list
 * once network data is loaded. SetData then rebuilds the display for CurrentAvatarIndex, and
 * ShowSelectButton updates the arrows. Swipes in Update and the arrow handlers shift the index and
 * call SetData again. The buy button sends select or buy requests, and their notify events come
 * back through UseAvatarEvent to refresh the view, while Update plays a random idle clip whenever
 * the model's animation stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AvatarmodelView : View
{
   public UILabel AvatarName;
   public UILabel AvatarDetailLable;
   public GameObject ArrowsGroup;
   public GameObject PriceGroup;
   public GameObject SelectGroup;
   public GameObject SkillDetailModel;
   public GameObject DetailBackGround;
   public UISprite SelectButtonBackgroundSprite;

   public GameObject Skill1;
   public GameObject skill2;
   public GameObject ScoreAdd;

   public GameObject LeftSelectButton;
   public GameObject RightSelectButton;


   /// <summary>
   /// Taken from the package model on the first enable after data loads; CurrentAvatarIndex indexes
   /// into it.
   /// </summary>
   private List<AvatarData> TheAvatarList;
   private List<GameObject> AbilitySkillItems = new List<GameObject>();
   /// <summary>
   /// Root of the shown model, destroyed and replaced on each SetData call.
   /// </summary>
   private GameObject CurrenAvatar;
   /// <summary>
   /// Child named Avatar inside the model, whose Animation plays every clip here; it keeps pointing
   /// at the last model that was built successfully.
   /// </summary>
   private Transform CrtAvatarTrf;
   /// <summary>
   /// Reads the entry at CurrentAvatarIndex, so the index must stay inside the list whenever this
   /// is read.
   /// </summary>
   public AvatarData CurrentData
   {
      get
      {
         return TheAvatarList[CurrentAvatarIndex];
      }
   }
   private bool m_hasRigist = false;
   private bool m_hasInitShopData = false;
   private int CurrentAvatarIndex = 0;
   private float m_mouseStartX = 0;
   /// <summary>
   /// Decides where GoBackButton leads; set through SetIsToReady and cleared after each back press.
   /// </summary>
   private bool m_isToReady = false;



   private void OnEnable()
   {
      // Handlers are added only on the first enable, so repeated enables do not register them
      // twice.
      if (!m_hasRigist)
      {
         RigistEventHandllers();
         m_hasRigist = true;
      }
      if (Service.HasLoadNetData)
      {
         if (!m_hasInitShopData)
         {
            // Taken once; later enables keep this list and the current index and only refresh the
            // display.
            TheAvatarList = ObjectManager.MyPkgModel.AvatarList;

            m_hasInitShopData = true;
         }
         SetData();
         ShowSelectButton();
      }
   }

   private void Update()
   {
      if (Input.GetMouseButtonDown(0))
      {

         m_mouseStartX = Input.mousePosition.x;
      }

      if (Input.GetMouseButton(0))
      {
      
      }

      if (Input.GetMouseButtonUp(0))
      {
         // A release more than 150 pixels right of the press steps to the previous avatar, and
         // more than 150 left steps to the next; shorter drags change nothing.
         if (Input.mousePosition.x - m_mouseStartX > 150f)
         {
            SelectLeftItemButton();
         }
         else if (Input.mousePosition.x - m_mouseStartX < -150f)
         {
            SelectRightItemButton();
         }
         else
         {
         }
         // The model is put back at x 0 after every release.
         if (CurrenAvatar != null)
         {
            CurrenAvatar.transform.localPosition = new Vector3(0f, CurrenAvatar.transform.localPosition.y, CurrenAvatar.transform.localPosition.z);
         }
      }

      // When the current clip has finished, a roll from 0 to 9 picks the next idle clip.
      if (CurrenAvatar != null && !CrtAvatarTrf.animation.isPlaying)
      {
         int motionRoll = UnityEngine.Random.Range(0, 10);
         #region 判断动作
         // For this ID, rolls 1 to 3 play Show (30%), 4 plays Stand3 (10%), 5 and 6 play Stand2
         // (20%), and 0, 7, 8 and 9 play Stand1 (40%).
         if (CurrentData.AvatarID == 4001001)
         {
            switch (motionRoll)
            {
               case 1:
                  CrtAvatarTrf.animation.Play("Show");
                  break;
               case 2:
                  CrtAvatarTrf.animation.Play("Show");
                  break;
               case 3:
                  CrtAvatarTrf.animation.Play("Show");
                  break;
               case 4:
                  CrtAvatarTrf.animation.Play("Stand3");
                  break;
               case 5:
                  CrtAvatarTrf.animation.Play("Stand2");
                  break;
               case 6:
                  CrtAvatarTrf.animation.Play("Stand2");
                  break;
               default:
                  CrtAvatarTrf.animation.Play("Stand1");
                  break;
            }
         }
         else
         {
            // Every other avatar: 1 and 2 play Show, 3 and 4 play Stand2, and the remaining six
            // rolls play Stand1 (60%).
            switch (motionRoll)
            {
               case 1:
                  CrtAvatarTrf.animation.Play("Show");
                  break;
               case 2:
                  CrtAvatarTrf.animation.Play("Show");
                  break;
               case 3:
                  CrtAvatarTrf.animation.Play("Stand2");
                  break;
               case 4:
                  CrtAvatarTrf.animation.Play("Stand2");
                  break;
               default:
                  CrtAvatarTrf.animation.Play("Stand1");
                  break;
            }
         }
         #endregion
      }
   }

   #region 显示技能道具
   private void ShowSkillItems(List<AbilitySkillData> skills)
   {
      // Skills with SkillID 0 are dropped; both slots start hidden, so zero or more than two
      // remaining skills leave both hidden.
      IEnumerable<AbilitySkillData> shownSkills = (skills.Where(q => q.SkillID != 0));
      Skill1.SetActive(false);
      skill2.SetActive(false);
      if (shownSkills.Count() == 1)
      {
         Skill1.SetActive(true);
         skill2.SetActive(false);

         Skill1.GetComponentInChildren<UILabel>().text = shownSkills.ToArray()[0].SkillName;

         // A single skill sits alone at x -60; with two skills they are spread to -204 and 87.
         Skill1.transform.localPosition = new Vector3(-60f, -875f, 0f);
      }
      else if (shownSkills.Count() == 2)
      {
         Skill1.SetActive(true);
         skill2.SetActive(true);
         Skill1.GetComponentInChildren<UILabel>().text = shownSkills.ToArray()[0].SkillName;
         skill2.GetComponentInChildren<UILabel>().text = shownSkills.ToArray()[1].SkillName;

         Skill1.transform.localPosition = new Vector3(-204f, -875f, 0f);
         skill2.transform.localPosition = new Vector3(87f, -875f, 0f);
      }
   }
   #endregion

   #region 显示数据
   public void SetData()
   {
      // The previous model is destroyed before the new one is built, so only one sits under the
      // view.
      if (CurrenAvatar != null)
      {
         Destroy(CurrenAvatar);
      }

      if (CheckAvalable(CurrentAvatarIndex))
      {
         CurrenAvatar = InstanceAvatar(CurrentData.AvatarID);
         AvatarName.text = CurrentData.Name;
         AvatarDetailLable.text = CurrentData.AvatarDetail;
      }
      // The detail text and its background start hidden on every refresh.
      AvatarDetailLable.gameObject.SetActive(false);
      DetailBackGround.SetActive(false);
      // Owned avatars show the select group, whose label reads 开始游戏 for the one in use and 选择 with
      // the yellow button sprite otherwise; unowned ones show the price group instead.
      if (CurrentData.IsOwn)
      {
         PriceGroup.SetActive(false);
         SelectGroup.SetActive(true);
         if (CurrentData.IsUsing)
         {
            SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "开始游戏";
         }
         else
         {
            SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "选择";
            SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(0.6392157f, 0.31764707f, 0.05490196f);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
         }
      }
      else
      {
         PriceGroup.SetActive(true);
         SelectGroup.SetActive(false);
         SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
         SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(0.6392157f, 0.31764707f, 0.05490196f);
         PriceGroup.transform.FindChild("lable").GetComponent<UILabel>().text = CurrentData.AvatarPrice.ToString();
      }
      ShowSkillItems(CurrentData.Skills);
      ShowScoreAdd(CurrentData.ScoreAdd);
      // Show is played last and replaces the Stand3 clip that InstanceAvatar starts.
      CrtAvatarTrf.animation.Play("Show");
   }

   private void ShowScoreAdd(float scoreAdd)
   {
      // Zero or negative bonuses hide the badge; a bonus of 0.5 shows "+50%".
      if (scoreAdd <= 0)
      {
         ScoreAdd.SetActive(false);
         return;
      }
      ScoreAdd.SetActive(true);
      ScoreAdd.GetComponentInChildren<UILabel>().text = "+" + scoreAdd * 100 + "%";
      return;
   }

   private GameObject InstanceAvatar(int avatarID)
   {
      // ID 0 yields no model and leaves CrtAvatarTrf unchanged.
      if (avatarID == 0)
         return null;
      GameObject go = null;
      go = AvatarFactory.Instance.GetAvatarByID(avatarID);
      if (go != null)
      {
         CrtAvatarTrf = go.transform.FindChild("Avatar");
         // The model is moved to the UI layer, parented to this view, placed at (0, -810, 50) and
         // scaled 21 times on x and y.
         CommonTools.ChangeGameObjectAndItsChildLayer(go, "UI");
         go.transform.parent = this.transform;
         go.transform.localPosition = new Vector3(0f, -810f, 50f);
         go.transform.localScale = new Vector3(21f, 21f, 1f);
         CrtAvatarTrf.animation.Play("Stand3");
      }
      return go;
   }


   #endregion

   #region 功能按钮

   /// <summary>
   /// With a non-empty list, this is true only for 0 &lt;= index &lt; Count, so with three avatars
   /// both -1 and 3 fail; with an empty list it returns true for any index.
   /// </summary>
   private bool CheckAvalable(int index)
   {
      if (TheAvatarList.Count > 0)
      {
         if (index < TheAvatarList.Count && index >= 0)
         {
            return true;
         }
         return false;
      }
      return true;
   }
   private void SelectLeftItemButton()
   {
      // The index moves only when the target is valid, but the arrows are refreshed either way.
      if (CheckAvalable(CurrentAvatarIndex - 1))
      {
         CurrentAvatarIndex--;
         SetData();
      }
      ShowSelectButton();

   }

   private void ShowSelectButton()
   {
      // The left arrow hides on the first avatar and the right arrow on the last; with one avatar
      // both hide.
      if (CurrentAvatarIndex == 0)
      {
         LeftSelectButton.SetActive(false);
      }
      else
      {
         LeftSelectButton.SetActive(true);
      }
      if (CurrentAvatarIndex == TheAvatarList.Count - 1)
      {
         RightSelectButton.SetActive(false);
      }
      else
      {
         RightSelectButton.SetActive(true);
      }
   }
   private void SelectRightItemButton()
   {
      if (CheckAvalable(CurrentAvatarIndex + 1))
      {
         CurrentAvatarIndex++;
         SetData();
      }
      ShowSelectButton();
   }

   private void MyBuyButton()
   {
      // An owned avatar not in use is requested as the selection; the one already in use leads to
      // the ready screen.
      if (CurrentData.IsOwn)
      {
         if (!CurrentData.IsUsing)
         {
            ObjectManager.MyPkgModel.RqtSelectAvatar(CurrentData.AvatarID.ToString());
         }
         else
         {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
         }
      }
      else
      {
         // For unowned avatars the level is checked before coins, so a player short on both sees
         // only the level toast, with {0} replaced by the needed level.
         if(CurrentData.NeedLevel > ObjectManager.MyPkgModel.Level)
         {
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.BuyItemNeed_Level).Replace("{0}", CurrentData.NeedLevel.ToString()));
         }
         else if (CurrentData.AvatarPrice > ObjectManager.MyPkgModel.Coin)
         {
            // With too few coins, a two-button notice offers an OK action that opens the coin
            // shop.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() =>
            {
               SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
            }), null, "金币不足\r\n\r\n是否购买？", "购买金币");
         }
         else
         {
            ObjectManager.MyPkgModel.RqtBuyItem(CurrentData.AvatarID.ToString());
         }
      }
	   
   }
   public void SetIsToReady(bool isToReady)
   {
      m_isToReady = isToReady;
   }
   private void GoBackButton()
   {
      if (m_isToReady)
      {
         SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
      }
      else
      {
         SceneManager.UIChangeToShop(ShopStatus.SelectShop, ShopPetStatus.Egg, false);
      }
      // Cleared after each back press, so the next one goes to the shop unless SetIsToReady is
      // called again.
      m_isToReady = false;
   }

   private void OnHelpButton()
   {
      SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Egg, false);
   }

   /// <summary>
   /// Runs for both use and buy notifications; Selected is played after SetData so it overrides the
   /// Show clip that SetData starts.
   /// </summary>
   private void UseAvatarEvent(NotifyArgs e)
   {
      SetData();
      CrtAvatarTrf.animation.Play("Selected");
   }
   #endregion
   private void RigistEventHandllers()
   {
      AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
      AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), UseAvatarEvent);
   }
}
