/*
 * Runs a horizontal carousel of pet icons for PetmodelView. Icons are laid out in a row inside
 * MoveObject, which is dragged and then tweened so the chosen icon sits at x 0. Each frame scales
 * icons by their distance from the center, lays them out once when RepositionNow is set, and
 * handles pointer input. Whatever object lands in CloserObject, whether from a drag release, an
 * icon click or OnEnable, is centered on the next frame. If it differs from the last one, it
 * becomes the view's CurrentPetIndex before SetPetViewData refreshes the pet display.
 */
using System;
using UnityEngine;

public class MyGrid : MonoBehaviour
{
   public Camera MyCamera;
   public PetmodelView MyPetModelView;
   public GameObject MoveObject;
   private GameObject MidObject;
   public bool RepositionNow;
   public float SmallSize = 145f;
   public float BigSize = 145f;
   /// <summary>
   /// Distance from the center beyond which icons stay at the minimum scale of 0.8.
   /// </summary>
   private float m_disLimit = 200f;

   private GameObject OldCloserObj;
   private GameObject CurrentCloserObj;

   private GameObject m_closerObj;
   /// <summary>
   /// One-shot request: MouseAction centers this object and then clears it.
   /// </summary>
   public GameObject CloserObject
   {
      get
      {
         return m_closerObj;
      }
      set
      {
         m_closerObj = value;
      }
   }
   private int index;
   private bool isMove = false;
   private Vector3 StartPoint;
   private Vector3 OldMovePoint;

   private void OnEnable()
   {
      // Triggers a fresh layout and re-centers the current pet on the next Update.
      RepositionNow = true;
      if (MyPetModelView.ThePetList != null)
      {
         if (MyPetModelView.ThePetList.Count > 0)
         {
            CloserObject = MyPetModelView.ThePetList[MyPetModelView.CurrentPetIndex].IconObject;
         }
      }
   }

   private void Update()
   {
      if (MyPetModelView.ThePetList != null)
      {
         CountSize();
      }
      if (RepositionNow)
      {
         if (MyPetModelView.ThePetList != null)
         {
            Reposition();
            RepositionNow = false;
         }
      }
      MouseAction();
   }
   private void MouseAction()
   {
      if (Input.GetMouseButtonDown(0))
      {
         OldMovePoint = Input.mousePosition;
         StartPoint = Input.mousePosition;
      }

      if (Input.GetMouseButton(0))
      {
         if (isMove)
         {
            // The strip only moves once ClickOn has set isMove, following the horizontal pointer
            // delta since the last frame.
            MoveObject.transform.localPosition = MoveObject.transform.localPosition + new Vector3(Input.mousePosition.x - OldMovePoint.x, 0f, 0f);
            OldMovePoint = Input.mousePosition;
         }

      }

      if (Input.GetMouseButtonUp(0))
      {
         if (isMove)
         {
            if (MyPetModelView.ThePetList.Count > 0)
            {
               float nearestDistance = 100000000f;
               GameObject nearestObj = CurrentCloserObj;
               for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
               {
                  // An icon's offset from the center is its own x plus the strip's x, and the
                  // smallest offset wins.
                  if (nearestDistance > Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x))
                  {
                     nearestDistance = Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x);
                     nearestObj = MyPetModelView.ThePetList[i].IconObject;
                  }
               }
               // A release with no horizontal movement does not snap, so a selection made by
               // clicking an icon still stands.
               if (Mathf.Abs(StartPoint.x - Input.mousePosition.x) > 0)
               {
                  CloserObject = nearestObj;
               }
            }
         }
         OldMovePoint = new Vector3(0f, 0f, 0f);
         StartPoint = new Vector3(0f, 0f, 0f);
         isMove = false;

      }
      if (CloserObject != null)
      {
         // Nothing happens when the strip is already centered on the target, and the index does
         // not change either.
         if (MoveObject.transform.localPosition.x != -CloserObject.transform.localPosition.x)
         {
            Vector3 tarpos = new Vector3(-CloserObject.transform.localPosition.x, this.MoveObject.gameObject.transform.localPosition.y, this.MoveObject.gameObject.transform.localPosition.z);
            TweenPosition.Begin(MoveObject.gameObject, 0.2f, tarpos);
            if (OldCloserObj != CloserObject)
            {
               CurrentCloserObj = CloserObject;
               // The index is found by matching icon objects in ThePetList.
               MyPetModelView.CurrentPetIndex = MyPetModelView.ThePetList.IndexOf(MyPetModelView.ThePetList.Find(delegate(PetItemData item)
                   {
                      return item.IconObject == CloserObject;
                   }));
               MyPetModelView.SetPetViewData();
            }
            OldCloserObj = CloserObject;
         }

         CloserObject = null;
      }
   }

   private void Reposition()
   {

      for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
      {
         // Icons are spaced SmallSize apart, so with 145 the third icon sits at x 290.
         MyPetModelView.ThePetList[i].IconObject.transform.localPosition = new Vector3(SmallSize * i, 0, 0);

      }

   }

   private void CountSize()
   {
      for (int i = 0; i < MyPetModelView.ThePetList.Count; i++)
      {
         GameObject iconObj = MyPetModelView.ThePetList[i].IconObject;
         float disx = Mathf.Abs(iconObj.transform.localPosition.x + MoveObject.transform.localPosition.x);
         if (disx > m_disLimit)
         {
            iconObj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
         }
         else
         {
            // Scale runs from 1 at the center down to 0.8 at 200 away; an icon 100 away gets (1 -
            // 0.5) * 0.2 + 0.8 = 0.9.
            iconObj.transform.localScale = ((1f - disx / m_disLimit) * 0.2f + 0.8f) * new Vector3(1f, 1f, 1f);
         }

      }
   }
   private void LeftTurn()
   {
      MyPetModelView.CurrentPetIndex--;
      // Going past either end clamps the index and skips the refresh.
      if (MyPetModelView.CurrentPetIndex < 0)
      {
         MyPetModelView.CurrentPetIndex = 0;
      }
      else
      {
         RefreshPet();
      }

   }

   private void RightTurn()
   {
      MyPetModelView.CurrentPetIndex++;
      if (MyPetModelView.CurrentPetIndex > MyPetModelView.ThePetList.Count - 1)
      {
         MyPetModelView.CurrentPetIndex = MyPetModelView.ThePetList.Count - 1;
      }
      else
      {
         RefreshPet();
      }
   }
   private void RefreshPet()
   {
      GameObject iconObj = MyPetModelView.ThePetList[MyPetModelView.CurrentPetIndex].IconObject;
      // Centers the current pet's icon over 0.2 seconds and refreshes the view; OldCloserObj is
      // not updated here.
      Vector3 tarpos = new Vector3(-iconObj.transform.localPosition.x, this.MoveObject.gameObject.transform.localPosition.y, this.MoveObject.gameObject.transform.localPosition.z);
      TweenPosition.Begin(MoveObject.gameObject, 0.2f, tarpos);
      MyPetModelView.SetPetViewData();
   }

   private void ClickOn()
   {
      isMove = true;
   }
}
