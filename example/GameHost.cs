/*
 * The host's part of the start (what Unity's player and its scene files would do): starts the game
 * server stand-in and points HTTP_PROXY at it, registers the game's scenes and the prefabs that
 * Resources.Load asks for, loads the first scene and runs frames. Player actions come in as text
 * commands (Program.cs reads them from standard input; the tests call Do directly).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameHost
{
    private static int s_port;

    public static GameServer.Server Server { get; private set; }

    /// <summary>
    /// Starts a fresh server (on the same port each time, since HttpClient reads HTTP_PROXY once)
    /// and the engine with the game's scenes; loads LoadingScene, or the level editor's scene.
    /// </summary>
    public static void Start(bool editor = false)
    {
        if (Server != null)
        {
            Server.Dispose();
        }
        Server = new GameServer.Server();
        s_port = Server.Start(s_port);
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + s_port);
        Engine.Reset();
        RegisterScenes();
        RegisterPrefabs();
        Application.LoadLevel(editor ? "LevelEditor" : Configs.SceneName_Loading);
        Engine.Step(0.02f);
    }

    private static void RegisterScenes()
    {
        Engine.RegisterScene(Configs.SceneName_Loading, typeof(GameManager));
        Engine.RegisterScene(Configs.SceneName_UI, typeof(RootPanelManager), typeof(SubView), typeof(NoticeView),
            typeof(GameOverView), typeof(ClockManager), typeof(AppSetting), typeof(SDKManager),
            typeof(AndroidCallBackManager), typeof(UnityInvokeRunScript), typeof(CoroutineManager),
            typeof(CameraUIManager));
        Engine.RegisterScene(Configs.SceneName_Game, typeof(RootPanelManager), typeof(GamingView),
            typeof(GamingViewItems), typeof(NoticeView), typeof(CameraMainManager), typeof(CameraBGManager),
            typeof(CameraFeverManager), typeof(CameraShake), typeof(AppSetting), typeof(SDKManager),
            typeof(AndroidCallBackManager));
        Engine.RegisterScene("LevelEditor", typeof(UILoadScene));
    }

    private static void RegisterPrefabs()
    {
        const string buttons = "Prefabs/UIPrefabs/Buttons/";
        Engine.RegisterPrefab("WWW", typeof(WwwRequest));
        Engine.RegisterPrefab(buttons + "BuyEnegyItem", typeof(DiamondShopItemView));
        Engine.RegisterPrefab(buttons + "BuyDiamondItem", typeof(DiamondShopItemView));
        Engine.RegisterPrefab(buttons + "GetEnergyFromFrdItem", typeof(GetEnergyFromFrdItemView));
        Engine.RegisterPrefab(buttons + "ShopViewGrowingItem", typeof(ShopViewGrowingItem));
        Engine.RegisterPrefab(buttons + "HelpItem", typeof(HelpItemView));
        Engine.RegisterPrefab(buttons + "BackgroundPoint", typeof(UISprite));
        Engine.RegisterPrefab(buttons + "RankViewRankItem", typeof(RankViewRankItem));
        Engine.RegisterPrefab(buttons + "PetIconItem", typeof(UISprite), typeof(UIButtonMessage));
        Engine.RegisterPrefab(buttons + "MessageItem", typeof(UILabel), typeof(UIButtonMessage));
        Engine.RegisterPrefab(buttons + "AchiItem", typeof(UILabel), typeof(UIButtonMessage));
        Engine.RegisterPrefab(buttons + "ReadyBoostItem", typeof(UILabel), typeof(UIButtonMessage));
        Engine.RegisterPrefab("invitationViewItem", typeof(invitationViewItem));
    }

    /// <summary>
    /// Runs one command and returns what it prints:
    /// click View.Method | click objectName | escape | wait seconds | labels | button text |
    /// type index text | select grid choice | controls
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click": Click(arg); break;
            case "escape": Input.PressKey(KeyCode.Escape); break;
            case "wait": Engine.Run(float.Parse(arg)); return string.Empty;
            case "labels": return Labels();
            case "button": GUI.Click(arg); break;
            case "type": string[] t = arg.Split(new[] { ' ' }, 2); GUI.Type(int.Parse(t[0]), t.Length > 1 ? t[1] : string.Empty); break;
            case "select": string[] s = arg.Split(' '); GUI.Select(int.Parse(s[0]), int.Parse(s[1])); break;
            case "controls": return string.Join("\n", GUI.Controls.Select(c => c.Kind + " [" + c.Text + "]"));
            case "": break;
            default: return "unknown command: " + words[0];
        }
        Engine.Run(0.5f);
        return string.Empty;
    }

    /// <summary>
    /// A finger on a button: "View.Method" calls the named button method of the first active view
    /// of that type; a plain name sends OnClick to that object, as NGUI does.
    /// </summary>
    public static void Click(string target)
    {
        int dot = target.LastIndexOf('.');
        if (dot > 0)
        {
            string type = target.Substring(0, dot);
            MonoBehaviour view = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                .FirstOrDefault(b => b.GetType().Name == type && b.gameObject.activeInHierarchy);
            if (view == null)
            {
                throw new InvalidOperationException("no active " + type);
            }
            view.SendMessage(target.Substring(dot + 1));
            return;
        }
        GameObject go = GameObject.Find(target);
        if (go == null)
        {
            throw new InvalidOperationException("no active object " + target);
        }
        go.SendMessage("OnClick");
    }

    /// <summary>
    /// The texts of the labels on screen, each after its object's path.
    /// </summary>
    public static string Labels()
    {
        StringBuilder text = new StringBuilder();
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            if (label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text))
            {
                text.AppendLine(PathOf(label.transform) + ": " + label.text);
            }
        }
        return text.ToString();
    }

    /// <summary>The first active label whose path ends with the given name.</summary>
    public static string Label(string pathEnd)
    {
        UILabel label = UnityEngine.Object.FindObjectsOfType<UILabel>()
            .FirstOrDefault(l => l.gameObject.activeInHierarchy && PathOf(l.transform).EndsWith(pathEnd));
        return label == null ? null : label.text;
    }

    private static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
