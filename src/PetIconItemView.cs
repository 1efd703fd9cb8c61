/*
 * Shows one pet's icon with a flag when that pet is in use, and on click hands its GameObject to
 * the grid to be centered.
 */
using UnityEngine;

/// <summary>
/// 宠物图标视图控制
/// </summary>
public class PetIconItemView : MonoBehaviour
{
   public PetData MyData;
   public UISprite MyIcon;
   public GameObject SelectFlag;
   public  MyGrid Grid;


   public void Sedata()
   {

      if (MyData != null)
      {
         MyIcon.spriteName = MyData.IconName;
         if (MyData.IsUsing)
         {
            SelectFlag.SetActive(true);
         }
         else
         {
            SelectFlag.SetActive(false);
         }
      }
   }

   private void ClickOn2()
   {
      // The grid consumes this on its next frame.
      Grid.CloserObject = this.gameObject;
   }
}
