/*
 * Counts WarmingTime down each frame and hides the warning once it reaches zero or below. Setting
 * WarmingTime to a positive value before re-enabling restarts the countdown.
 */
using UnityEngine;

public class WarningView : MonoBehaviour
{
    public UILabel Title;
    public UILabel Contents;
    public float WarmingTime;

    private GameObject thisGameObject;

    void Start()
    {
        thisGameObject = this.gameObject;
    }

    void Update()
    {
        if (WarmingTime > 0)
        {
            WarmingTime -= Time.deltaTime;
        }
        else
        {
            if (thisGameObject.activeSelf)
                thisGameObject.SetActive(false);
        }
    }
}
