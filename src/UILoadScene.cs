/*
 * Draws the editor's level picker with IMGUI while the editor state is SelecttingGameLevel. The
 * left panel lists normal levels, with a difficulty filter and an inline difficulty field per row,
 * or bonus-time levels, in a scroll view. The right panel creates new levels and shows, edits,
 * loads or deletes the selected one. All level data lives in XMLFileCommand.Instance and its
 * configXML; this component keeps only the selection, the text-field contents and the filter
 * choice between passes. Deleting takes two steps: the delete button sets confirmDel, and later
 * passes draw only the confirmation buttons until one is pressed.
 */
using UnityEngine;
using MyLog;

/// <summary>
/// 关卡编辑时使用的载入平台，单独写的原因是由于其与常规的载入平台操作不同
/// </summary>
public class UILoadScene : MonoBehaviour {
    private float ScrollValue;
    /// <summary>
    /// Scroll position of the level list; BeginScrollView returns the updated position, so it is
    /// stored back on every pass to keep the list scrolled.
    /// </summary>
    Vector2 GameLevelView = new Vector2(0, 0);
    /// <summary>
    /// Selected entry, from either the normal or the bonus-time list; null means nothing is
    /// selected, and the detail panel then shows only its placeholder label.
    /// </summary>
    MyXMLConfigFileData ChoosedLevelFile;
    /// <summary>
    /// Index into LevelTyps chosen in the right panel: 0 lists and creates normal levels, 1
    /// bonus-time levels.
    /// </summary>
    int ChossedLevelType = 0;
    /// <summary>
    /// Filter labels indexed by choosedDifficultyType; index k from 0 to 22 matches levels whose
    /// difficulty value is k+1, and the last entry is recognised by its text and shows every level.
    /// </summary>
    string[] DifficutyType = new string[] { "难度1", "难度2", "难度3", "难度4", "难度5", "难度6", "难度7", "难度8", "难度9","难度10","难度11","难度12","难度13","难度14","难度15","难度16","难度17","难度18","难度19","难度20","难度21","难度22","难度23", "全部"};
    string[] LevelTyps = new string[] {"普通关卡","FeverTime关卡"};
    int choosedDifficultyType=0;
    /// <summary>
    /// Raw text of the new level's difficulty field; it is accepted only when it is exactly one of
    /// "1" to "23".
    /// </summary>
    string NewLevelDifficulty = "1";
    string NewLevelDetail = string.Empty;
    string SetLevelDetail = string.Empty;
    float LevelViewX = 0;
    float LevelViewY = 0;
    /// <summary>
    /// Row counter for the filtered list, kept as a field across GUI passes and reset after the
    /// last entry, so matching levels fill consecutive rows whatever their index in the full list.
    /// </summary>
    int matchedRows = 0;
    float LevelDetailYOffset = 200;
    void Start()
    {
        // Sorts the level list once, before the first GUI pass draws it.
        XMLFileCommand.Instance.SortConfigGameLevels();
    }
    bool confirmDel = false;
    void OnGUI()
    {
        // Nothing is drawn in any other editor state, so switching state, as the edit button does,
        // hides this whole screen.
        if (MyInPut.MyEditorState == EditStatus.SelecttingGameLevel)
        {
            if (confirmDel)
            {
                MyConfirmDeleteGUI();
            }
            else
            {
                MyOnGUI();
            }
        }
    }
    void MyOnGUI()
    {
        GUI.BeginGroup(new Rect(0, 0, 400, 900));
        GUI.Box(new Rect(0, 0, 600, 900), "");


        if (ChossedLevelType == 0)
        {
            // Content height is 20 pixels per level in the full list, even when the filter shows
            // fewer rows; for example, 30 levels give 600 pixels.
            GameLevelView = GUI.BeginScrollView(new Rect(LevelViewX, LevelViewY, 370, 600), GameLevelView, new Rect(LevelViewX, LevelViewY + 20, 110, XMLFileCommand.Instance.configXML.AllGameLevelFiles.Count * 20));
            for (int i = 0; i < XMLFileCommand.Instance.configXML.AllGameLevelFiles.Count; ++i)
            {
                // The show-all entry puts level i on row i+1; otherwise only levels whose
                // difficulty equals choosedDifficultyType+1 are drawn, so filter index 4 shows
                // difficulty 5.
                if (DifficutyType[choosedDifficultyType] == "全部")
                {
                    GUI.Label(new Rect(LevelViewX, LevelViewY + 20 * (i + 1), 200, 20), XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].FileName);
                    if (GUI.Button(new Rect(LevelViewX + 100, LevelViewY + 20 * (i + 1), 150, 20), "选中该平台"))
                    {
                        ChoosedLevelFile = XMLFileCommand.Instance.configXML.AllGameLevelFiles[i];
                    }
                    // The field text is parsed and passed to SetLevelDifficulty on every pass for
                    // every drawn row, edited or not, so typing a number from 1 to 23 sets that
                    // level's difficulty at once; other text keeps it (see TypedDifficulty).
                    XMLFileCommand.Instance.configXML.SetLevelDifficulty(i, TypedDifficulty(GUI.TextField(new Rect(LevelViewX + 270, LevelViewY + 20 * (i + 1), 30, 20), ((int)XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].LevelDifficulty).ToString()), XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].LevelDifficulty));
                }
                else if ((int)(XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].LevelDifficulty) == choosedDifficultyType + 1)
                {
                    GUI.Label(new Rect(LevelViewX, LevelViewY + 20 * (matchedRows + 1), 200, 20), XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].FileName);
                    if (GUI.Button(new Rect(LevelViewX + 100, LevelViewY + 20 * (matchedRows + 1), 150, 20), "选中该平台"))
                    {
                        ChoosedLevelFile = XMLFileCommand.Instance.configXML.AllGameLevelFiles[i];
                    }
                    XMLFileCommand.Instance.configXML.SetLevelDifficulty(i, TypedDifficulty(GUI.TextField(new Rect(LevelViewX + 270, LevelViewY + 20 * (matchedRows + 1), 30, 20), ((int)XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].LevelDifficulty).ToString()), XMLFileCommand.Instance.configXML.AllGameLevelFiles[i].LevelDifficulty));
                    // Only matching rows advance the counter, so matches at indices 2, 7 and 9
                    // appear on rows 1, 2 and 3.
                    matchedRows++;
                }
                // The reset runs at the last index whether or not that entry matched.
                if (i >= XMLFileCommand.Instance.configXML.AllGameLevelFiles.Count - 1)
                {
                    matchedRows = 0;
                }
            }
            GUI.EndScrollView();
            // Six columns for the 24 labels give four rows below the scroll view.
            choosedDifficultyType = GUI.SelectionGrid(new Rect(LevelViewX, LevelViewY + 600, 370, 200), choosedDifficultyType, DifficutyType, 6);

           
        }
        else if (ChossedLevelType == 1)
        {
            GameLevelView = GUI.BeginScrollView(new Rect(LevelViewX, LevelViewY, 300, 600), GameLevelView, new Rect(LevelViewX, LevelViewY + 20, 110, XMLFileCommand.Instance.configXML.AllBonusTimeFiles.Count * 20));
            for (int i = 0; i < XMLFileCommand.Instance.configXML.AllBonusTimeFiles.Count; ++i)
            {
                GUI.Label(new Rect(LevelViewX, LevelViewY + 20 * (i + 1), 100, 20), XMLFileCommand.Instance.configXML.AllBonusTimeFiles[i].FileName);
                if (GUI.Button(new Rect(LevelViewX + 30, LevelViewY + 20 * (i + 1), 150, 20), "选中该平台"))
                {
                    ChoosedLevelFile = XMLFileCommand.Instance.configXML.AllBonusTimeFiles[i];
                }
            }
            GUI.EndScrollView();
        }
        GUI.EndGroup();
        GUI.BeginGroup(new Rect(500, 0, 400, 900));
        GUI.Box(new Rect(0, 0, 600, 900), "");

        GUI.Label(new Rect(50, 50, 150, 20), "选择平台类型添加平台");
        // This grid also switches which list the left panel draws on the next pass.
        ChossedLevelType = GUI.SelectionGrid(new Rect(50, 80, 200, 20), ChossedLevelType, LevelTyps, LevelTyps.Length);
        GUI.Label(new Rect(50, 100, 100, 20), "输入关卡难度:");
        NewLevelDifficulty = GUI.TextField(new Rect(150, 100, 30, 20), NewLevelDifficulty);
        GUI.Label(new Rect(50, 130, 100, 20), "输入关卡描述:");
        NewLevelDetail = GUI.TextField(new Rect(150, 130, 150, 20), NewLevelDetail);
        if (GUI.Button(new Rect(50, 160, 100, 20), "创建新的平台"))
        {
            if (ChossedLevelType == 0)
            {
                // Only exact strings pass, so "01", " 5" or "24" are ignored and the typed values
                // stay; after a successful creation both fields are reset.
                if (NewLevelDifficulty == "1" || NewLevelDifficulty == "2" || NewLevelDifficulty == "3" || NewLevelDifficulty == "4" || NewLevelDifficulty == "5" || NewLevelDifficulty == "6" || NewLevelDifficulty == "7" || NewLevelDifficulty == "8" || NewLevelDifficulty == "9" || NewLevelDifficulty == "10" || NewLevelDifficulty == "11" || NewLevelDifficulty == "12" || NewLevelDifficulty == "13" || NewLevelDifficulty == "14" || NewLevelDifficulty == "15" || NewLevelDifficulty == "16" || NewLevelDifficulty == "17" || NewLevelDifficulty == "18" || NewLevelDifficulty == "19" || NewLevelDifficulty == "20" || NewLevelDifficulty == "21" || NewLevelDifficulty == "22" || NewLevelDifficulty == "23")
                {
                    XMLFileCommand.Instance.NewGameLevel((LevelDifficulty)(int.Parse(NewLevelDifficulty)), NewLevelDetail);
                    NewLevelDetail = string.Empty;
                    NewLevelDifficulty = "1";
                }
            }
            else if (ChossedLevelType == 1)
            {
                // Bonus-time creation uses neither the typed difficulty nor the description.
                XMLFileCommand.Instance.NewBonusTime();
            }
        }


        
        
        GUI.Label(new Rect(50, LevelDetailYOffset, 150, 20), "选中平台信息:");
        if (ChoosedLevelFile != null)
        {
            
                GUI.Label(new Rect(50, LevelDetailYOffset + 30, 100, 20), "输入关卡描述:");
                SetLevelDetail = GUI.TextField(new Rect(150, LevelDetailYOffset + 30, 150, 20), SetLevelDetail);
                // Saving writes the typed text into the selected entry and saves the config, so
                // saving an empty field stores an empty description.
                if (GUI.Button(new Rect(300, LevelDetailYOffset + 30, 60, 20), "保存"))
                {
                    ChoosedLevelFile.FileDetail = SetLevelDetail;
                    SetLevelDetail = string.Empty;
                    XMLFileCommand.Instance.configXML.SaveConfigMsg();
                }
            
            GUI.Label(new Rect(50, LevelDetailYOffset + 60, 200, 20), "平台描述:" + ChoosedLevelFile.FileDetail);
            GUI.Label(new Rect(50, LevelDetailYOffset + 80, 150, 20), "平台序号:" + ChoosedLevelFile.FileName);
            GUI.Label(new Rect(50, LevelDetailYOffset + 100, 150, 20), "平台难度:" + (ChoosedLevelFile.LevelDifficulty).ToString());
            if (GUI.Button(new Rect(50, LevelDetailYOffset + 120, 150, 20), "编辑该平台"))
            {
                try
                {
                    // The state switch runs only after LoadGameLevel returns; if loading throws,
                    // the exception is logged and this screen stays open with the same selection.
                    XMLFileCommand.Instance.LoadGameLevel(ChoosedLevelFile.FileName,(int)(ChoosedLevelFile.LevelDifficulty));
                    MyInPut.MyEditorState = EditStatus.NormalGameLevel;
                    MyInPut.SetDatas();
                }
                catch (System.Exception ex)
                {
                    NGUIDebug.Log(ex.ToString());
                }
            }
            if (GUI.Button(new Rect(50, LevelDetailYOffset + 170, 150, 20), "删除该平台"))
            {
                // Only sets the flag; the deletion itself waits for the confirmation screen.
                confirmDel = true;
            }

        }
        else
        {
            GUI.Label(new Rect(50, LevelDetailYOffset + 30, 150, 20), "没有选中平台");
        }
        if (GUI.Button(new Rect(50, LevelDetailYOffset + 400, 150, 20), "生成关卡统计数据"))
        {
            XMLFileCommand.Instance.ExtraLevelDatas();
        }

        GUI.EndGroup();
    }

    void MyConfirmDeleteGUI()
    {
        if (GUI.Button(new Rect(200, 150, 500, 400), "确定删除"))
        {
            // Deletes by the selected file's name and difficulty, then clears the selection, so
            // the detail panel shows its placeholder.
            XMLFileCommand.Instance.DeleAGameLevel(ChoosedLevelFile.FileName, (int)(ChoosedLevelFile.LevelDifficulty));
            ChoosedLevelFile = null;
            confirmDel = false;
        }
        if (GUI.Button(new Rect(800, 150, 500, 400), "不删除"))
        {
            // Cancelling keeps the selection and returns to the main screen.
            confirmDel = false;
        }
    }

    /// <summary>
    /// The difficulty typed into a row's field when it is a whole number from 1 to 23; a cleared
    /// field or any other text keeps the row's current difficulty.
    /// </summary>
    LevelDifficulty TypedDifficulty(string text, LevelDifficulty current)
    {
        int value;
        return int.TryParse(text, out value) && value >= 1 && value <= 23 ? (LevelDifficulty)value : current;
    }
}
