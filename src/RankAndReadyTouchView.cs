/*
 * Slides a strip holding two child panels, the rank view (index 0) and the ready view (index 1),
 * so that one of them sits centred. Buttons or the UIRankReadySwitch event pick the target by
 * setting CloserObject. Update then tweens MoveObject once no mouse button is held, sets the
 * background height and sub-state, and raises change events. ChangeEvent instead snaps into place
 * at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankAndReadyTouchView : View
{
    public Transform MoveObject;
    public float MoveSpeed = 1;
    public GameObject _ReadyView;
    public GameObject _RankView;

    private Vector2 OldPos = new Vector2();
    private Vector2 StartPos = new Vector2();
    private List<Transform> ChildObjects;
    private Transform CloserObject;
    /// <summary>
    /// True between a left-button press and its release; the slide to CloserObject waits until this
    /// is false.
    /// </summary>
    private bool m_isMouseOn;
    private float m_pressTime = 0;
    private bool m_pressTimeCountSwitch = false;
    /// <summary>
    /// Guards RegistEvent so that re-enabling the view does not add the handler twice.
    /// </summary>
    private bool hasRegist = false;

    #region
    /// <summary>
    /// OnEnable can run before Start, so ChildObjects may still be null when the first switch event
    /// arrives; ChangeEvent checks for that.
    /// </summary>
    private void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }
    }

    // Use this for initialization
    void Start ()
    {
        ChildObjects = new List<Transform>();
        ChildObjects.Add(this._RankView.transform);
        ChildObjects.Add(this._ReadyView.transform);
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Input and sliding are frozen while the game is slowed or paused.
        if (UnityEngine.Time.timeScale < 1)
        {
            return;
        }
        if (m_pressTimeCountSwitch)
        {
            m_pressTime += Time.deltaTime;
        }


        if (Input.GetMouseButtonDown(0))
        {
            m_isMouseOn = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            m_isMouseOn = false;
        }
        if (Input.GetMouseButton(0))
        {

        }

        if (!m_isMouseOn)
        {
            if (CloserObject != null)
            {
                // The strip is centred on a child by moving it to the negative of that child's x.
                // For a child at x = -320, MoveObject goes to x = 320. CloserObject is cleared
                // only after a tween starts, so if the strip is already aligned the target stays
                // set and this check runs again each frame.
                if (MoveObject.localPosition.x != -CloserObject.localPosition.x)
                {
                    Vector3 newPos = new Vector3(-CloserObject.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);
                    TweenPosition.Begin(MoveObject.gameObject, 0.2f, newPos);
                    if (ChildObjects.IndexOf(CloserObject) == 0)
                    {
                        RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 730, 90);
                        SceneManager.SubState = UIMainSubStatus.Rank;
                    }
                    else
                    {
                        RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 1045, 90);
                        SceneManager.SubState = UIMainSubStatus.Ready;
                    }
                    // The index of the chosen child is sent as text, "0" or "1".
                    RaiseEvent(NotifyEventTypes.UIChangeBetweenRankReady.ToString(), new UITipsPopArgs()
                    {
                        Text = ChildObjects.IndexOf(CloserObject).ToString()
                    });
                    RaiseEvent(NotifyEventTypes.UIMainChange.ToString(), null);
                    CloserObject = null;
                }

            }
        }
    }

    private void GameBeginButton()
    {
        // Targets the ready view and pushes the rank page, so going back returns to rank.
        CloserObject = ChildObjects[1];
        SceneManager.CurrentPage = new FromPage()
        {
            UIState = UIStatus.MainView,
            SubUIState = UIMainSubStatus.Ready
        };
        SceneManager.FromPageStack.Push(new FromPage()
        {
            UIState = UIStatus.MainView,
            SubUIState = UIMainSubStatus.Rank
        });
    }

    /// <summary>
    /// Returns to the rank page and clears the back stack, so no earlier page is left to return to.
    /// </summary>
    private void MyReturnButton()
    {
        SceneManager.CurrentPage = new FromPage()
        {
            UIState = UIStatus.MainView,
            SubUIState = UIMainSubStatus.Rank
        };
        SceneManager.FromPageStack.Clear();
        CloserObject = ChildObjects[0];
    }   
    #endregion

    private void TweenPosTo(GameObject movOBJ, Vector3 targetPos)
    {
        TweenPosition.Begin(movOBJ, 1, targetPos);
    }


    /// <summary>
    /// Handles UIRankReadySwitch. It jumps without a tween and does not change SubState or raise
    /// events; any text other than "0" or "1" is ignored. Both children's scales are reset to 1.
    /// </summary>
    private void ChangeEvent(NotifyArgs e)
    {
        UITipsPopArgs args = e as UITipsPopArgs;
        if (this.ChildObjects!=null)
        {
            if (args.Text=="0")
            {
                CloserObject = ChildObjects[0];
                Vector3 newPos=new Vector3(-CloserObject.localPosition.x,MoveObject.gameObject.transform.localPosition.y,MoveObject.gameObject.transform.localPosition.z);
                MoveObject.gameObject.transform.localPosition = newPos; 
                RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 730, 90);
                CloserObject = null;
                this.ChildObjects[1].transform.localScale = new Vector3(1,1,1);
                this.ChildObjects[0].transform.localScale = new Vector3(1, 1, 1);
            }
            else if (args.Text=="1")
            {
                CloserObject = ChildObjects[1];
                Vector3 newPos = new Vector3(-CloserObject.localPosition.x, MoveObject.gameObject.transform.localPosition.y, MoveObject.gameObject.transform.localPosition.z);
                MoveObject.gameObject.transform.localPosition = newPos;
                RootPanelManager.MyBGObject.transform.localPosition = new Vector3(0, 1045, 90);
                CloserObject = null;
                this.ChildObjects[0].transform.localScale = new Vector3(1, 1, 1);
                this.ChildObjects[1].transform.localScale = new Vector3(1, 1, 1);
            }
        }
       
    }
    private void RegistEvent() { 
        this.AddEventHandler(NotifyEventTypes.UIRankReadySwitch.ToString(), ChangeEvent);
    }
}
