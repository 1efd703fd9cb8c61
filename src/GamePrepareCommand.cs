/*
 * Asks the server to start a run (UserService/playGame) with the boosts chosen on the Ready page.
 */
using System.Collections.Generic;

public class GamePrepareCommand : Command
{
    public void Excute()
    {
        List<int> boosts = new List<int>();
        foreach (int item in SceneManager.SelectedItem)
        {
            if (item != 0)
            {
                boosts.Add(item);
            }
        }
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GamePrepareAction, JsonConvertor<int[]>.Object2Json(boosts.ToArray()));
    }
}
