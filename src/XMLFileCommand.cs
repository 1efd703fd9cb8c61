/*
 * The level editor's file commands over XMLHandler: the level index Config.xml (configXML), creating,
 * opening and deleting level files, and the level statistics. Level files and the statistics lie in
 * the folder XMLHandler uses: 地图配置文件 beside Application.dataPath.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class XMLFileCommand
{
    private const string StatisticsFileName = "LevelStatistics.csv";
    private const string StatisticsColumns = "PhysicalItem,TransfigurationItem,NonTransfigurationItem,LetterItem,GainItem,CoinGroupItem,GuideItem";
    private static XMLFileCommand m_instance;
    private readonly string m_dataPath;
    /// <summary>
    /// Config.xml: the lists of normal and bonus-time levels.
    /// </summary>
    public XMLHandler configXML;
    /// <summary>
    /// The level file opened by LoadGameLevel, the one being edited.
    /// </summary>
    public XMLHandler CurrentLevelXML;

    /// <summary>
    /// The editor's commands for the level folder of the current Application.dataPath.
    /// </summary>
    public static XMLFileCommand Instance
    {
        get
        {
            if (m_instance == null || m_instance.m_dataPath != Application.dataPath)
            {
                m_instance = new XMLFileCommand();
            }
            return m_instance;
        }
    }

    private XMLFileCommand()
    {
        m_dataPath = Application.dataPath;
        configXML = new XMLHandler(true);
    }

    private string LevelFolder
    {
        get { return System.IO.Path.GetDirectoryName(m_dataPath) + "/地图配置文件/"; }
    }

    /// <summary>
    /// Sorts the normal levels in place by difficulty, then by number.
    /// </summary>
    public void SortConfigGameLevels()
    {
        configXML.AllGameLevelFiles.Sort(delegate(MyXMLConfigFileData a, MyXMLConfigFileData b)
        {
            int result = a.LevelDifficulty.CompareTo(b.LevelDifficulty);
            if (result == 0)
            {
                result = a.FileName.Length.CompareTo(b.FileName.Length);
            }
            return result != 0 ? result : string.CompareOrdinal(a.FileName, b.FileName);
        });
    }

    /// <summary>
    /// Creates an empty level file under a new number and lists it in Config.xml.
    /// </summary>
    public void NewGameLevel(LevelDifficulty difficulty, string detail)
    {
        string fileName = NewFileName();
        new XMLHandler(false, true, fileName, (int)difficulty);
        configXML.AllGameLevelFiles.Add(new MyXMLConfigFileData { FileName = fileName, FileDetail = detail, LevelDifficulty = difficulty });
        SortConfigGameLevels();
        configXML.SaveConfigMsg();
    }

    /// <summary>
    /// Creates an empty bonus-time (FeverTime) level file under a new number and lists it in Config.xml.
    /// </summary>
    public void NewBonusTime()
    {
        string fileName = NewFileName();
        new XMLHandler(false, true, fileName, (int)LevelDifficulty.D1);
        configXML.AllBonusTimeFiles.Add(new MyXMLConfigFileData { FileName = fileName, FileDetail = string.Empty, LevelDifficulty = LevelDifficulty.D1 });
        configXML.SaveConfigMsg();
    }

    /// <summary>
    /// Opens a level file for editing (CurrentLevelXML); throws when it can't be read.
    /// </summary>
    public void LoadGameLevel(string fileName, int difficulty)
    {
        XMLHandler level = OpenLevel(fileName, difficulty);
        if (level == null)
        {
            throw new IOException("Can't open the level file " + LevelFolder + fileName + ".xml");
        }
        CurrentLevelXML = level;
    }

    /// <summary>
    /// Removes a level from Config.xml and deletes its file.
    /// </summary>
    public void DeleAGameLevel(string fileName, int difficulty)
    {
        List<MyXMLConfigFileData> files = configXML.AllGameLevelFiles;
        MyXMLConfigFileData entry = files.Find(f => f.FileName == fileName && (int)f.LevelDifficulty == difficulty);
        if (entry == null)
        {
            files = configXML.AllBonusTimeFiles;
            entry = files.Find(f => f.FileName == fileName);
        }
        if (entry != null)
        {
            files.Remove(entry);
            File.Delete(LevelFolder + fileName + ".xml");
            configXML.SaveConfigMsg();
        }
    }

    /// <summary>
    /// 生成关卡统计数据: writes LevelStatistics.csv into the level folder: the items of each category in
    /// each level, then per difficulty the number of levels and their items (FeverTime levels apart).
    /// </summary>
    public void ExtraLevelDatas()
    {
        StringBuilder text = new StringBuilder("FileName,Type,Difficulty," + StatisticsColumns + "\n");
        SortedDictionary<int, int[]> perDifficulty = new SortedDictionary<int, int[]>();
        AddStatistics(configXML.AllGameLevelFiles, false, text, perDifficulty);
        AddStatistics(configXML.AllBonusTimeFiles, true, text, perDifficulty);
        text.Append("\nDifficulty,Levels," + StatisticsColumns + "\n");
        foreach (KeyValuePair<int, int[]> total in perDifficulty)
        {
            text.Append((total.Key == 0 ? "FeverTime" : total.Key.ToString()) + "," + string.Join(",", total.Value) + "\n");
        }
        File.WriteAllText(LevelFolder + StatisticsFileName, text.ToString());
    }

    private void AddStatistics(List<MyXMLConfigFileData> files, bool isBonusTime, StringBuilder text, SortedDictionary<int, int[]> perDifficulty)
    {
        foreach (MyXMLConfigFileData file in files)
        {
            XMLHandler level = OpenLevel(file.FileName, (int)file.LevelDifficulty);
            if (level == null)
            {
                Debug.Log("Level file " + file.FileName + " can't be read; left out of the statistics");
                continue;
            }
            int[] counts = { level.PhysicalItemsData.Count, level.TransfigurationItemsDatas.Count, level.NonTransfigurationItemsDatas.Count,
                level.LetterItemHoleDatas.Count, level.GainItemHoleDatas.Count, level.CoinGroupItemHoleDatas.Count, level.GuideItemHoleDatas.Count };
            text.Append(file.FileName + "," + (isBonusTime ? "FeverTime" : "Normal") + "," + (int)file.LevelDifficulty + "," + string.Join(",", counts) + "\n");
            int key = isBonusTime ? 0 : (int)file.LevelDifficulty;
            int[] total;
            if (!perDifficulty.TryGetValue(key, out total))
            {
                perDifficulty[key] = total = new int[counts.Length + 1];
            }
            total[0]++;
            for (int i = 0; i < counts.Length; i++)
            {
                total[i + 1] += counts[i];
            }
        }
    }

    /// <summary>
    /// A level file read with all its records, or null when it is missing or can't be parsed.
    /// </summary>
    private XMLHandler OpenLevel(string fileName, int difficulty)
    {
        XMLHandler level = new XMLHandler(false, false, fileName, difficulty);
        if (level.DataRootNode == null || level.PhysicalItemsData == null || level.TransfigurationItemsDatas == null)
        {
            return null;
        }
        return level;
    }

    /// <summary>
    /// The number after the highest listed one that no file in the level folder has yet.
    /// </summary>
    private string NewFileName()
    {
        int number = 0;
        int listed;
        foreach (MyXMLConfigFileData file in configXML.AllGameLevelFiles.Concat(configXML.AllBonusTimeFiles))
        {
            if (int.TryParse(file.FileName, out listed) && listed > number)
            {
                number = listed;
            }
        }
        do
        {
            number++;
        }
        while (File.Exists(LevelFolder + number + ".xml"));
        return number.ToString();
    }
}
