/*
 * Stops the screen from sleeping while the game runs and restores the system setting on quit. Each
 * frame it turns a GetAPet notice into closing the notice and opening the shop view, or opens a
 * quit confirmation when Escape is pressed.
 */
using UnityEngine;

public class AppSetting : MonoBehaviour
{
    private bool rem = true;

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        int todayUsedTime = Galobaldata.Instance.lasttimeUsedTime + (int)Time.realtimeSinceStartup;
        // The pet notice takes priority, so an Escape press in that same frame is ignored.
        if (SceneManager.NoticeState == UINoticeStatus.GetAPet)
        {
            SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.UINotice(UINoticeStatus.QuitConfirm, string.Empty, string.Empty);
        }
    }

    void OnApplicationQuit()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
}
