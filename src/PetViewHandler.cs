/*
 * On each enable, if the player owns exactly one pet and it is not in use, requests choosing that
 * pet so a sole pet becomes selected automatically.
 */
using UnityEngine;
/// <summary>
/// 宠物界面控制器
/// </summary>
public class PetViewHandler : View
{
   #region ==界面上的引用
   public PetmodelView PetModelData;
   #endregion



   private void OnEnable()
   {
      if (ObjectManager.MyPkgModel.PetList != null)
      {
         if (ObjectManager.MyPkgModel.PetList.Count == 1)
         {
            if (!ObjectManager.MyPkgModel.PetList[0].IsUsing)
            {
               ObjectManager.MyPkgModel.RqtChoosePet(ObjectManager.MyPkgModel.PetList[0].PetID.ToString());
            }
         }
      }
   }
}
