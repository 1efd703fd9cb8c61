/*
 * J38: the level editor (`-- editor`) driven through its IMGUI picker; J39: XMLHandler's level files
 * written and read back. Each test works in its own temp folder (Engine.DataPath/Game_Data; the levels
 * lie beside it in 地图配置文件).
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelEditorTests : GameTest
{
    /// <summary>
    /// Writes level "7" through one XMLHandler built with (false, true, "7", 5), then reads it back
    /// through a second one built with (false, false, "7", 5). It checks that every field of the
    /// physical items and of the six item categories survives the round trip through the file.
    /// </summary>
    [Fact]
    public void LevelFilesKeepPhysicalItemsAndTheSixItemCategories()
    {
        // Levels ends in "/", so file names such as "7.xml" are appended straight onto it.
        string levels = Levels(Prepare());
        XMLHandler level = new XMLHandler(false, true, "7", 5);
        // SaveLandDatas must report true. The item's PosX and PosY are later read back from the
        // position of the GameObject made by At, here 1.5 and -2.
        Assert.True(level.SaveLandDatas(new List<PhysicalItemData> { new PhysicalItemData { ID = 1001002, GroupNum = 2, GroupInnerID = 3, Object = At(1.5f, -2f) } }));
        // Checked on the writer before any item list is assigned, so saving the physical items
        // alone leaves BaseItemDatas empty.
        Assert.Empty(level.BaseItemDatas);
        // No save call follows these assignments, yet the reader below finds every record, so
        // assigning each list property is expected to write it to the file.
        level.TransfigurationItemsDatas = new List<TransfigurationItemHoleData> { new TransfigurationItemHoleData { ID = 2006001, Object = At(1, 2), SuperMushRoomOdd = "10", LeopardCatOdd = "20", BananaOdd = "30", DragonFlayOdd = "40", LeafOdd = "0" } };
        level.NonTransfigurationItemsDatas = new List<NonTransfigurationItemHoleData> { new NonTransfigurationItemHoleData { ID = 2001001, GroupNum = 1, Object = At(3, 4), ShieldOdd = "50", AgingBananasOdd = "5" } };
        level.LetterItemHoleDatas = new List<LetterItemHoleData> { new LetterItemHoleData { ID = 2002001, Object = At(5, 6), BOdd = "1", BonusOdd = "9" } };
        level.GainItemHoleDatas = new List<GainItemHoleData> { new GainItemHoleData { ID = 2003001, Object = At(7, 8), ScoreOdd = "60", CoinOdd = "30", ExpOdd = "10",
            ScoreOdds = new ScoreOddData { OddScore5 = "70", OddScore100 = "30" }, CoinOdds = new CoinOddData { OddCoin10 = "100" }, ExpOdds = new ExpOddData { OddExp50 = "100" } } };
        level.CoinGroupItemHoleDatas = new List<ItemGroupData> { new ItemGroupData { ID = 2007001, Object = At(9, 10) } };
        level.GuideItemHoleDatas = new List<ItemGuideData> { new ItemGuideData { ID = 2008001, Object = At(11, 12) } };
        // The raw file must hold the literal text "1.5", which pins the decimal separator in the
        // written attribute to a dot.
        Assert.Contains("PhysicalItemX=\"1.5\"", File.ReadAllText(levels + "7.xml"));

        XMLHandler read = new XMLHandler(false, false, "7", 5);
        PhysicalItemData land = Assert.Single(read.PhysicalItemsData);
        // Assert.Equal on object arrays also compares the boxed types, so the IDs and group
        // numbers must come back as int and the coordinates as float.
        Assert.Equal(new object[] { 1001002, 1.5f, -2f, 2, 3 }, new object[] { land.ID, land.PosX, land.PosY, land.GroupNum, land.GroupInnerID });
        TransfigurationItemHoleData transfiguration = Assert.Single(read.TransfigurationItemsDatas);
        Assert.Equal(new[] { "10", "20", "30", "40", "0" }, new[] { transfiguration.SuperMushRoomOdd, transfiguration.LeopardCatOdd, transfiguration.BananaOdd, transfiguration.DragonFlayOdd, transfiguration.LeafOdd });
        NonTransfigurationItemHoleData nonTransfiguration = Assert.Single(read.NonTransfigurationItemsDatas);
        // MagnetOdd was never set on write, and it is expected to read back as an empty string,
        // not null.
        Assert.Equal(new object[] { 2001001, 3f, 4f, 1, "50", "5", "" }, new object[] { nonTransfiguration.ID, nonTransfiguration.PosX, nonTransfiguration.PosY, nonTransfiguration.GroupNum, nonTransfiguration.ShieldOdd, nonTransfiguration.AgingBananasOdd, nonTransfiguration.MagnetOdd });
        LetterItemHoleData letter = Assert.Single(read.LetterItemHoleDatas);
        Assert.Equal(new[] { "1", "9" }, new[] { letter.BOdd, letter.BonusOdd });
        GainItemHoleData gain = Assert.Single(read.GainItemHoleDatas);
        Assert.Equal(new[] { "60", "30", "10", "70", "30", "100", "100" }, new[] { gain.ScoreOdd, gain.CoinOdd, gain.ExpOdd, gain.ScoreOdds.OddScore5, gain.ScoreOdds.OddScore100, gain.CoinOdds.OddCoin10, gain.ExpOdds.OddExp50 });
        // The array literal is float[], so ID is compared as a float. Both 2007001 and 2008001 lie
        // below 2^24, so the conversion is exact.
        Assert.Equal(new[] { 2007001f, 9f, 10f }, new[] { read.CoinGroupItemHoleDatas[0].ID, read.CoinGroupItemHoleDatas[0].PosX, read.CoinGroupItemHoleDatas[0].PosY });
        Assert.Equal(new[] { 2008001f, 11f, 12f }, new[] { read.GuideItemHoleDatas[0].ID, read.GuideItemHoleDatas[0].PosX, read.GuideItemHoleDatas[0].PosY });
        // Each read of the base items gives the four records once.
        Assert.Equal(new[] { 4, 4 }, new[] { read.BaseItemDatas.Count, read.BaseItemDatas.Count });
    }

    /// <summary>
    /// A config file cut off mid-element cannot be parsed. Constructing XMLHandler(true) over it
    /// must leave the file on disk unchanged, which is checked by its unchanged ending.
    /// </summary>
    [Fact]
    public void AConfigThatCantBeReadIsNotOverwritten()
    {
        string config = Levels(Prepare()) + "Config.xml";
        File.WriteAllText(config, "<root><SceneFileDataRoot><FileData FileName=\"1\"");
        new XMLHandler(true);
        Assert.EndsWith("FileName=\"1\"", File.ReadAllText(config));
    }

    [Fact]
    public void DesignerCreatesFiltersDescribesCountsAndDeletesLevels()
    {
        // configXML is the handler behind the picker, so its lists show what the GUI buttons below
        // did.
        string levels = StartEditor(Prepare());
        XMLHandler config = XMLFileCommand.Instance.configXML;
        Assert.True(Drawn("没有选中平台"));
        // Difficulty 24 is refused and the typed texts stay; 5 is then accepted.
        Do("type 0 24");
        Do("type 1 高台");
        // After the refused difficulty no level exists. The create button is pressed again below
        // only after field 0 is retyped.
        Do("button 创建新的平台");
        Assert.Empty(config.AllGameLevelFiles);
        Do("type 0 5");
        Do("button 创建新的平台");
        // The first level gets FileName "1". Text field 1 becomes its FileDetail, and the accepted
        // 5 becomes LevelDifficulty.D5.
        MyXMLConfigFileData created = Assert.Single(config.AllGameLevelFiles);
        Assert.Equal(new object[] { "1", "高台", LevelDifficulty.D5 }, new object[] { created.FileName, created.FileDetail, created.LevelDifficulty });
        Assert.True(File.Exists(levels + "1.xml"));
        // The list is filtered: the new level is not drawn until selection 0 is set to option 4.
        Assert.False(Drawn("1"));
        Do("select 0 4");
        Assert.True(Drawn("1"));
        KeepsDifficultyOnBadText(created);
        // The row's difficulty field sets the level's difficulty at once.
        Do("type 0 7");
        Assert.Equal(LevelDifficulty.D7, created.LevelDifficulty);
        Assert.Contains("Difficulty=\"7\"", File.ReadAllText(levels + "Config.xml"));
        // Selection 1 set to option 1 makes the next create add a bonus-time file. It gets
        // FileName "2", after the normal level's "1", and its own level file.
        Do("select 1 1");
        Do("button 创建新的平台");
        Assert.Equal("2", Assert.Single(config.AllBonusTimeFiles).FileName);
        Assert.True(Drawn("2") && File.Exists(levels + "2.xml"));
        // After two more changes to selection 0, the bad-text check is run again on level 1's row.
        Do("select 0 0");
        Do("select 0 23");
        KeepsDifficultyOnBadText(created);
        Do("button 选中该平台");
        Assert.True(Drawn("平台序号:1"));
        // Text field 3 holds the description. Saving redraws the panel and rewrites FileDetail in
        // Config.xml.
        Do("type 3 新描述");
        Do("button 保存");
        Assert.True(Drawn("平台描述:新描述"));
        Assert.Contains("FileDetail=\"新描述\"", File.ReadAllText(levels + "Config.xml"));
        Do("button 生成关卡统计数据");
        // Assert.Contains over the lines needs whole-line matches. Two expected lines begin with
        // the file name and two do not.
        string[] statistics = File.ReadAllLines(levels + "LevelStatistics.csv");
        Assert.Contains("1,Normal,7,0,0,0,0,0,0,0", statistics);
        Assert.Contains("2,FeverTime,1,0,0,0,0,0,0,0", statistics);
        Assert.Contains("7,1,0,0,0,0,0,0,0", statistics);
        Assert.Contains("FeverTime,1,0,0,0,0,0,0,0", statistics);
        // Deleting takes a second click on the confirm button. After it, the config list, the
        // level file and its Config.xml entry are gone, and the panel falls back to having nothing
        // selected.
        Do("button 删除该平台");
        Assert.True(Drawn("确定删除"));
        Do("button 确定删除");
        Assert.Empty(config.AllGameLevelFiles);
        Assert.False(File.Exists(levels + "1.xml"));
        Assert.DoesNotContain("FileName=\"1\"", File.ReadAllText(levels + "Config.xml"));
        Assert.True(Drawn("没有选中平台"));
    }

    [Fact]
    public void OpeningALevelTakesItsRecordsIntoTheEditorAndAMissingFileKeepsThePicker()
    {
        string root = Prepare();
        string levels = Levels(root);
        // The config lists "12" before "3". Only level 12 is given a file below.
        File.WriteAllText(levels + "Config.xml", "<root><SceneFileDataRoot><FileData FileName=\"12\" FileDetail=\"岩洞\" Difficulty=\"3\" />"
            + "<FileData FileName=\"3\" FileDetail=\"\" Difficulty=\"1\" /></SceneFileDataRoot><BonusTimeFileDataRoot /></root>");
        XMLHandler level = new XMLHandler(false, true, "12", 3);
        level.SaveLandDatas(new List<PhysicalItemData> { new PhysicalItemData { ID = 1001001, Object = At(2, 30) } });
        Assert.Empty(level.BaseItemDatas);
        level.LetterItemHoleDatas = new List<LetterItemHoleData> { new LetterItemHoleData { ID = 2002001, Object = At(-1, 40), BOdd = "100" } };

        StartEditor(root);
        // The picker orders the levels as "3" then "12", a numeric order; the file order and a
        // plain string sort would both give "12" first.
        Assert.Equal(new[] { "3", "12" }, XMLFileCommand.Instance.configXML.AllGameLevelFiles.ConvertAll(f => f.FileName));
        // At first only level 3 (Difficulty 1) is drawn. Setting selection 0 to option 2 is what
        // brings up level 12 (Difficulty 3).
        Assert.True(Drawn("3") && !Drawn("12"));
        // Level 3 has no file: opening it fails and the picker stays.
        Do("button 选中该平台");
        Do("button 编辑该平台");
        // Level 3 has no file, so the editor state stays SelecttingGameLevel.
        Assert.Equal(EditStatus.SelecttingGameLevel, MyInPut.MyEditorState);
        Do("select 0 2");
        Do("button 选中该平台");
        Assert.True(Drawn("平台描述:岩洞"));
        Do("button 编辑该平台");
        Assert.Equal(EditStatus.NormalGameLevel, MyInPut.MyEditorState);
        // Once the level is open the picker draws no controls. Its records come back as live
        // objects in MyInPut, placed at the saved coordinates.
        Assert.Empty(GUI.Controls);
        PhysicalItemData land = Assert.Single(MyInPut.PhysicalItems);
        Assert.Equal(new[] { 2f, 30f }, new[] { land.Object.transform.position.x, land.Object.transform.position.y });
        LetterItemHoleData letter = Assert.IsType<LetterItemHoleData>(Assert.Single(MyInPut.Items));
        Assert.Equal(new object[] { 2002001, -1f, 40f, "100" }, new object[] { letter.ID, letter.PosX, letter.PosY, letter.BOdd });
    }

    /// <summary>
    /// A fresh engine whose data path lies in a new temp folder; returns that folder.
    /// </summary>
    private static string Prepare()
    {
        // Reset comes before DataPath is set, so no state from an earlier test reaches the new
        // folder.
        Engine.Reset();
        // The "N" format gives 32 hex digits without hyphens, so each call gets its own folder.
        string root = Path.Combine(Path.GetTempPath(), "leveleditor-" + Guid.NewGuid().ToString("N"));
        Engine.DataPath = Path.Combine(root, "Game_Data");
        // The level folder sits beside Game_Data under root. Creating it also creates root.
        Directory.CreateDirectory(Levels(root));
        return root;
    }

    /// <summary>
    /// Starts the editor as the example's `-- editor` does, in its picker; returns the level folder.
    /// </summary>
    private static string StartEditor(string root)
    {
        // The state is set before the host starts so that it comes up in the picker. The single
        // step then runs the first GUI pass, which Drawn reads.
        MyInPut.MyEditorState = EditStatus.SelecttingGameLevel;
        GameHost.Start(editor: true);
        Engine.Step(0.1f);
        return Levels(root);
    }

    private static string Levels(string root)
    {
        // A "/" is appended so that callers can concatenate file names directly.
        return Path.Combine(root, "地图配置文件") + "/";
    }

    private static GameObject At(float x, float y)
    {
        // The object carries only a position, with z fixed at 0.
        GameObject placed = new GameObject("item");
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    /// <summary>
    /// A cleared, mistyped or out-of-range row difficulty (field 0) keeps the level's difficulty,
    /// and the pass goes on to draw the right panel.
    /// </summary>
    private static void KeepsDifficultyOnBadText(MyXMLConfigFileData level)
    {
        LevelDifficulty kept = level.LevelDifficulty;
        // The three texts are a cleared field, a non-number and the out-of-range 30. After each
        // pass the create button must still be drawn, so the pass went on past the row.
        foreach (string typed in new[] { "", "x", "30" })
        {
            GUI.Type(0, typed);
            Engine.Step(0.1f);
            Assert.True(Drawn("创建新的平台"));
        }
        Assert.Equal(kept, level.LevelDifficulty);
    }

    /// <summary>
    /// Whether the last pass drew a label or button with this text.
    /// </summary>
    private static bool Drawn(string text)
    {
        // Text fields are left out, so text typed into a field does not count as drawn.
        return GUI.Controls.Exists(c => c.Text == text && c.Kind != "TextField");
    }
}
