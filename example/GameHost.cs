/*
 * The host's part of the start (what Unity's player and its scene files would do): starts the game
 * server stand-in and points HTTP_PROXY at it, registers the game's scenes and the prefabs that
 * Resources.Load asks for, loads the first scene and runs frames. Player actions come in as text
 * commands (Program.cs reads them from standard input; the tests call Do directly).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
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
        ResetGameStatics();
        RegisterScenes();
        RegisterPrefabs();
        Application.LoadLevel(editor ? "LevelEditor" : Configs.SceneName_Loading);
        Engine.Step(0.02f);
    }

    /// <summary>
    /// Each start is a fresh game, as a new process would be (the tests start many in one process):
    /// the game's static fields go back to their first values.
    /// </summary>
    private static void ResetGameStatics()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            if (type.TypeInitializer != null)
            {
                // reflection runs a type initializer only once; a call emitted to it runs it again
                DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
                ILGenerator il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, type.TypeInitializer);
                il.Emit(OpCodes.Ret);
                rerun.Invoke(null, null);
            }
        }
    }

    private static void RegisterScenes()
    {
        Engine.RegisterScene(Configs.SceneName_Loading, GiveResidentPrefabs, typeof(GameManager));
        Engine.RegisterScene(Configs.SceneName_UI, Arrange, typeof(RootPanelManager), typeof(SubView),
            typeof(GameOverView), typeof(CameraUIManager), typeof(GuideOverView));
        Engine.RegisterScene(Configs.SceneName_Game, Arrange, typeof(RootPanelManager), typeof(GamingView),
            typeof(GamingViewItems), typeof(CameraMainManager), typeof(CameraBGManager),
            typeof(CameraFeverManager), typeof(CameraShake));
        Engine.RegisterScene("LevelEditor", typeof(UILoadScene));
    }

    /// <summary>
    /// GameManager's Prefabs: the objects that live through every scene (InitGameCommand keeps them):
    /// the popups and the SDK, clock and input managers and the network invokers.
    /// </summary>
    private static void GiveResidentPrefabs(GameObject[] roots)
    {
        Type[] resident = { typeof(NoticeView), typeof(AndroidCallBackManager), typeof(SDKManager),
            typeof(ClockManager), typeof(AppSetting), typeof(UnityInvokeRunScript), typeof(UnityInvoker), typeof(CoroutineManager) };
        foreach (Type type in resident)
        {
            Engine.RegisterPrefab("Resident/" + type.Name, type);
        }
        Arrange(new[] { (GameObject)Resources.Load("Resident/NoticeView") });
        roots[0].GetComponent<GameManager>().Prefabs =
            resident.Select(type => (GameObject)Resources.Load("Resident/" + type.Name)).ToArray();
    }

    /// <summary>
    /// What the scene files hold beyond the scripts' fields: pages, popups and the game-over screen
    /// start hidden until SceneManager shows them, the rank-change and level-up screens have the
    /// share and confirm buttons they look up by name, the UI camera carries its Camera, the rank
    /// page has the two buttons it looks up by name and the Ready page lies beside it, the
    /// achievement and mail counts sit on their badges, the daily prize page has its seven days,
    /// the challenge button its label and sprite, and the help pages' grid scrolls in the drag
    /// panel and centres on a page, and the avatar shop's button, price, skill and score groups
    /// carry their labels. The game scene holds Lucas, the HUD's BONUS letters and power-up
    /// icons, and the background's theme heights.
    /// </summary>
    private static void Arrange(GameObject[] roots)
    {
        foreach (GameObject root in roots)
        {
            if (root.GetComponent<SubView>() != null || root.GetComponent<NoticeView>() != null || root.GetComponent<GameOverView>() != null)
            {
                foreach (Transform child in root.transform)
                {
                    child.gameObject.SetActive(false);
                }
            }
            GameOverView gameOver = root.GetComponent<GameOverView>();
            if (gameOver != null)
            {
                GameObject anchor = new GameObject("BottomAnchor");
                anchor.transform.parent = gameOver.GameOverRankChangeView.UpNormal.transform;
                foreach (Transform group in new[] { anchor.transform, gameOver.GameOverLevelUpView.ButtonGroup.transform })
                {
                    new GameObject("ShareButton").transform.parent = group;
                    new GameObject("ConfirmButton").transform.parent = group;
                }
            }
            if (root.GetComponent<CameraMainManager>() != null)
            {
                root.name = "Main Camera";
                root.AddComponent<Camera>();
            }
            if (root.GetComponent<CameraUIManager>() != null)
            {
                root.AddComponent<Camera>();
            }
            GamingView gaming = root.GetComponent<GamingView>();
            if (gaming != null)
            {
                ObjectManager.MyLucasObj = new GameObject("Lucas");
                gaming.BONUS = "BONUS".Select(c =>
                {
                    GameObject letter = new GameObject(c.ToString());
                    letter.transform.parent = gaming.BonusImageGroup.transform;
                    letter.AddComponent<TweenScale>();
                    return letter.AddComponent<UISprite>();
                }).ToArray();
            }
            GamingViewItems items = root.GetComponent<GamingViewItems>();
            if (items != null)
            {
                foreach (string name in Enum.GetNames(typeof(ItemTypes)))
                {
                    GameObject icon = new GameObject(name);
                    icon.transform.parent = items.ItemRoot.transform;
                    items.Items.Add(icon);
                }
            }
            CameraBGManager background = root.GetComponent<CameraBGManager>();
            if (background != null)
            {
                background.ChangeLevels = new List<int> { 0, 10, 30 };
            }
            NoticeView notice = root.GetComponent<NoticeView>();
            if (notice != null)
            {
                Transform button = notice.ChallengeTaskView.ComButton.transform;
                new GameObject("Label").AddComponent<UILabel>().transform.parent = button;
                new GameObject("Background").AddComponent<UISprite>().transform.parent = button;
            }
            SubView subView = root.GetComponent<SubView>();
            if (subView != null)
            {
                new GameObject("AddFriendButton").transform.parent = subView.RankView.transform;
                new GameObject("NearByButton").transform.parent = subView.RankView.transform;
                subView.RankView.DragPanel.gameObject.AddComponent<UIDraggablePanel>();
                FriendsDrag drag = subView.InvitationView.FriendDragPanel.AddComponent<FriendsDrag>();
                drag.mGird = new GameObject("mGird").AddComponent<UIGrid>();
                drag.mGird.transform.parent = drag.transform;
                MainView main = subView.MainView;
                main.NoticeAchiGetNumLable.transform.parent = main.NoticeAchiGetNumItem.transform;
                main.NoticeMessageNumLabel.transform.parent = main.MessageNumGroup.transform;
                subView.rankAndReadyTouchView._ReadyView.transform.localPosition = new Vector3(640, 0, 0);
                DaylyFeverView dayly = subView.DaylyFeverView;
                dayly.m_daylyItemList = new DaylyItemView[7];
                for (int i = 0; i < 7; i++)
                {
                    GameObject row = NGUITools.AddChild(dayly.gameObject, (GameObject)Resources.Load("DaylyItem"));
                    row.name = "Day" + (i + 1);
                    dayly.m_daylyItemList[i] = row.GetComponent<DaylyItemView>();
                }
                HelpView help = subView.HelpView;
                help.DragPanel.gameObject.AddComponent<UIDraggablePanel>();
                help.m_grid.transform.parent = help.DragPanel.transform;
                help.m_centerChild = help.m_grid.gameObject.AddComponent<UICenterOnChild>();
                AvatarmodelView avatar = subView.ShopView.AvatarView;
                foreach (GameObject group in new[] { avatar.SelectGroup, avatar.PriceGroup, avatar.Skill1, avatar.skill2, avatar.ScoreAdd })
                {
                    new GameObject("lable").AddComponent<UILabel>().transform.parent = group.transform;
                }
            }
        }
    }

    private static void RegisterPrefabs()
    {
        const string buttons = "Prefabs/UIPrefabs/Buttons/";
        Engine.RegisterPrefab("WWW", typeof(WwwRequest));
        Engine.RegisterPrefab(buttons + "BuyEnegyItem", typeof(DiamondShopItemView));
        Engine.RegisterPrefab(buttons + "BuyDiamondItem", typeof(DiamondShopItemView));
        Engine.RegisterPrefab(buttons + "GetEnergyFromFrdItem", typeof(GetEnergyFromFrdItemView));
        // the ask button sits on its background in the row's group, as the view's parent.parent.parent expects
        GetEnergyFromFrdItemView ask = ((GameObject)Resources.Load(buttons + "GetEnergyFromFrdItem")).GetComponent<GetEnergyFromFrdItemView>();
        ask.m_buttonBG.transform.parent = ask.HideGroup.transform;
        ask.m_clickButton.transform.parent = ask.m_buttonBG.transform;
        ask.m_clickButton.AddComponent<BoxCollider>();
        ask.m_clickButton.AddComponent<UIButtonMessage>();
        Engine.RegisterPrefab(buttons + "ShopViewGrowingItem", typeof(ShopViewGrowingItem));
        Engine.RegisterPrefab(buttons + "HelpItem", typeof(HelpItemView));
        Engine.RegisterPrefab("DaylyItem", typeof(DaylyItemView));
        Engine.RegisterPrefab(buttons + "BackgroundPoint", typeof(UISprite));
        Engine.RegisterPrefab(buttons + "RankViewRankItem", typeof(RankViewRankItem));
        Engine.RegisterPrefab(buttons + "PetIconItem", typeof(PetIconItemView), typeof(UIButtonMessage));
        // the grid is the pet page's, handed to each icon by PetmodelView: the prefab carries none
        UnityEngine.Object.DestroyImmediate(((GameObject)Resources.Load(buttons + "PetIconItem")).GetComponent<PetIconItemView>().Grid.gameObject);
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
    /// of that type, "object.Method" that of the named object (a list row); a plain name sends
    /// OnClick to that object, as NGUI does.
    /// </summary>
    public static void Click(string target)
    {
        int dot = target.LastIndexOf('.');
        if (dot > 0)
        {
            string name = target.Substring(0, dot);
            MonoBehaviour view = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                .FirstOrDefault(b => b.GetType().Name == name && b.gameObject.activeInHierarchy);
            GameObject receiver = view != null ? view.gameObject : GameObject.Find(name);
            if (receiver == null)
            {
                throw new InvalidOperationException("no active " + name);
            }
            (view != null ? (Component)view : receiver.transform).SendMessage(target.Substring(dot + 1));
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
    /// The texts of the labels and the names of the sprites on screen, each after its object's path.
    /// </summary>
    public static string Labels()
    {
        StringBuilder text = new StringBuilder("screens: " + string.Join(", ", Screens()) + "\n");
        foreach (UIWidget widget in UnityEngine.Object.FindObjectsOfType<UIWidget>())
        {
            UILabel label = widget as UILabel;
            UISprite sprite = widget as UISprite;
            string shown = label != null ? label.text : sprite != null && !string.IsNullOrEmpty(sprite.spriteName) ? "[" + sprite.spriteName + "]" : null;
            if (widget.gameObject.activeInHierarchy && !string.IsNullOrEmpty(shown))
            {
                text.AppendLine(PathOf(widget.transform) + ": " + shown);
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// The pages, popups and game-over screens shown: the active children of SubView, NoticeView
    /// and GameOverView.
    /// </summary>
    public static List<string> Screens()
    {
        List<string> names = new List<string>();
        foreach (MonoBehaviour holder in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if ((holder is SubView || holder is NoticeView || holder is GameOverView) && holder.gameObject.activeInHierarchy)
            {
                foreach (Transform child in holder.transform)
                {
                    if (child.gameObject.activeSelf)
                    {
                        names.Add(child.name);
                    }
                }
            }
        }
        return names;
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
