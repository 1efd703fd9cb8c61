/*
 * The LoadingScene's MonoBehaviour that runs the game from start to end (kept across scene loads):
 * it creates the models and services, logs in and, when the login data is in, goes to
 * OutsideScene. GotoState loads the scene of a state and then shows that state's screen (on the
 * main screen it also asks for the energy times, getInfo, which start the energy clock).
 */
using System;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameState
    {
        LoadingScene,
        OutsideScene,
        MainGame,
    }

    /// <summary>
    /// 网络失败时置为true
    /// </summary>
    public static bool IsExit;
    /// <summary>
    /// 常驻界面的Prefab
    /// </summary>
    public GameObject[] Prefabs;

    private static readonly string[] m_sceneNames = { Configs.SceneName_Loading, Configs.SceneName_UI, Configs.SceneName_Game };
    private static GameManager m_instance;
    private GameState m_state = GameState.LoadingScene;

    public static GameManager Instance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        m_instance = this;
        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = Configs.AppFrameRate;
        string eventName = NotifyEventTypes.ActionLoadNetLogInDataOver.ToString();
        NotifyManager.RemoveEventHandler(eventName, LoginDataOverHandle);
        NotifyManager.AddEventHandler(eventName, LoginDataOverHandle);
    }

    void Start()
    {
        new InitGameCommand().Excute(Prefabs ?? new GameObject[0]);
        if (!ObjectManager.IsExitObject(MyObjectNames.Planet.ToString()))
        {
            new InitPlanetDataCommand().Execute();
        }
        new LoginCommand().Login();
    }

    public void GotoState(GameState state)
    {
        GotoState(state, null);
    }

    /// <summary>
    /// 切换场景，载入后执行onLoaded（为空时显示该场景的默认界面）
    /// </summary>
    public void GotoState(GameState state, Action onLoaded)
    {
        m_state = state;
        Application.LoadLevel(m_sceneNames[(int)state]);
        StartCoroutine(EnterState(state, onLoaded));
    }

    private IEnumerator EnterState(GameState state, Action onLoaded)
    {
        yield return null;
        if (onLoaded != null)
        {
            onLoaded();
        }
        else if (state == GameState.OutsideScene)
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
            ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
        }
        else if (state == GameState.MainGame)
        {
            SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet);
            SceneManager.UIChangeTo(UIStatus.Gaming, UIMainSubStatus.None, UIGameOverSubStatus.Countting);
        }
    }

    private static void LoginDataOverHandle(NotifyArgs e)
    {
        if (m_instance != null && m_instance.m_state == GameState.LoadingScene)
        {
            m_instance.GotoState(GameState.OutsideScene);
        }
    }
}
