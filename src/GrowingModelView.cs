/*
 * Fills the growing-skill list with one item per skill in the player's package, built once after
 * network data has loaded; CloseButton returns to the previous screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowingModelView : MonoBehaviour
{
   public UIPanel GrowingDragPanel;
   public UITable GrowingTable;
   public List<ShopViewGrowingItem> GrowingItems = new List<ShopViewGrowingItem>();


   private bool m_hasRigist = false;
   private bool m_hasInitShopData = false;

   private void OnEnable()
   {
      if (!m_hasRigist)
      {
         RigistEventHandllers();
         m_hasRigist = true;
      }
      if (Service.HasLoadNetData)
      {
         // Items are built only on the first enable after data loads, so later enables do not
         // duplicate them.
         if (!m_hasInitShopData)
         {
            for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
            {
               CreateAGrowingItem(ObjectManager.MyPkgModel.SkillList[i]);
            }
            m_hasInitShopData = true;
         }
      }
   }


   #region 显示数据
   private void CreateAGrowingItem(SkillData myData)
   {
      // Each item is loaded from a prefab, parented to the table, named after its skill, given its
      // data, tracked in GrowingItems and then filled by SetData.
      GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewGrowingItem"));
      go.transform.parent = GrowingTable.transform;
      go.transform.localPosition = new Vector3(133.44f, 0, 0);
      go.transform.localScale = new Vector3(1f, 1f, 1f);
      go.name = myData.SkillName;
      ShopViewGrowingItem item = go.GetComponent<ShopViewGrowingItem>();
      item.MyData = myData;
      GrowingItems.Add(item);
      item.SetData();
   }
   #endregion

   #region 功能按钮
   private void CloseButton()
   {
      SceneManager.Back();
   }
   #endregion

   private void RigistEventHandllers()
   {

   }
}
