/*
 * Keeps level layouts and a shared list of level files in XML files in a folder next to the
 * project's data folder. One instance works on one document held in m_XMLDoc. The constructor
 * either opens the Config file, creating an empty one when it is absent, or opens or creates a
 * level file named by the caller. Node properties find and cache XML sections on first use. List
 * properties load every item kind from those sections in one pass, and NewSaveItemDatas,
 * SaveLandDatas or SaveConfigMsg write them back by clearing a section, rebuilding it from memory
 * and saving the whole file. The load and save methods catch exceptions, log them and return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;
//------------------------------------------------------------------------------------------
//功能：1.保存地形，读取地形
//------------------------------------------------------------------------------------------
public class XMLHandler
{
    /// <summary>
    /// Name of a level file's document element. Every level section sits below it, and
    /// NewSaveItemDatas also stores the level difficulty as an attribute on it.
    /// </summary>
    private const string DataRoot = "rootData";
    /// <summary>
    /// Section holding one element per physical item. GetLandDatas reads it and SaveLandDatas
    /// rewrites it.
    /// </summary>
    private const string PhysicalItemDataRoot = "PhysicalItemRootData";
    #region "道具"
    /// <summary>
    /// Section grouping the six item sub-sections: transfiguration, non-transfiguration, letter,
    /// gain, coin group and guide.
    /// </summary>
    private const string ItemDataRoot = "ItemRootData";
    private const string ItemData = "Item";
    //------------------------------------------
    #region "1.变身道具"
    //------------------------------------------
    private const string ItemDataTransfigurationItemDataRoot = "TransfigurationItemRoot";
        /// <summary>
        /// Element name for one entry inside the transfiguration section.
        /// </summary>
        private const string ItemDataTransfigurationItemData = "TransfigurationItem";
        /// <summary>
        /// The ID, X, Y, group number and group inner ID attribute names are shared by the
        /// transfiguration, non-transfiguration, letter and gain elements. Coin group and guide
        /// elements carry only ID, X and Y.
        /// </summary>
        private const string ItemAttributeID = "ItemID";
        private const string ItemAttributeOdd = "ItemOdd";
        private const string ItemAttributeX = "ItemX";
        private const string ItemAttributeY = "ItemY";
        private const string ItemAttributeGroupNum = "ItemGroupNum";
        private const string ItemAttributeGroupInnerID = "ItemGroupInnerID";
        private const string ItemDataTransfigurationItemID = "TransfigurationItemID";
        /// <summary>
        /// The odds attributes are copied as raw strings in both directions. Nothing in this class
        /// parses or range-checks them, so whatever text the data objects hold is stored verbatim.
        /// </summary>
        private const string ItemDataTransfigurationItemOddSuperMushRoom = "TransfigurationItemOddSuperMushRoom";
        private const string ItemDataTransfigurationItemOddLeopardCat = "TransfigurationItemOddLeopardCat";
        private const string ItemDataTransfigurationItemOddLeaf = "TransfigurationItemOddLeaf";
        private const string ItemDataTransfigurationItemOddBanana = "TransfigurationItemOddBanana";
        private const string ItemDataTransfigurationItemOddDragonFlay = "TransfigurationItemOddDragonFlay";
    //------------------------------------------
    #endregion
    //------------------------------------------
    //------------------------------------------
    #region "2.非变身类个体道具"
    //------------------------------------------
    private const string ItemDataNonTransfigurationItemDataRoot = "NonTransfigurationItemRoot";
        /// <summary>
        /// A loaded level file may lack these two sections. NewSaveItemDatas adds the coin group
        /// section when it is missing, and the GuideItemDataRootNode getter adds the guide section.
        /// </summary>
        private const string ItemDataCoinGroupItemDataRoot = "CoinGroupItemRoot";
        private const string ItemDataGuideItemDataRoot = "GuideItemRoot";
        /// <summary>
        /// Element names for single entries in the non-transfiguration, coin group and guide
        /// sections.
        /// </summary>
        private const string ItemDataNonTransfigurationItemData = "NonTransfigurationItem";
        private const string ItemDataCoinGroupItemData = "CoinGroupItem";
        private const string ItemDataGuideItemData = "GuideItem";
        private const string ItemDataNonTransfigurationItemID = "NonTransfigurationItemID";
        private const string ItemDataCoinGroupItemID = "CoinGroupItemID";
        private const string ItemDataGuideItemID = "GuideItemID";
        /// <summary>
        /// Twelve non-transfiguration odds attributes are written and read. Each maps one string
        /// field of NonTransfigurationItemHoleData to one attribute of the same element.
        /// </summary>
        private const string ItemDataNonTransfigurationItemOddShield = "NonTransfigurationItemOddShield";
        private const string ItemDataNonTransfigurationItemOddShoes = "NonTransfigurationItemOddShoes";
        private const string ItemDataNonTransfigurationItemOddMagnet = "NonTransfigurationItemOddMagnet";
        private const string ItemDataNonTransfigurationItemOddAntiMagnet = "NonTransfigurationItemOddAntiMagnet";
        private const string ItemDataNonTransfigurationItemOddSteelBall = "NonTransfigurationItemOddSteelBall";
        private const string ItemDataNonTransfigurationItemOddRocket = "NonTransfigurationItemOddRocket";
        private const string ItemDataNonTransfigurationItemOddParachute = "NonTransfigurationItemOddParachute";
        private const string ItemDataNonTransfigurationItemOddAgingSuperMushroom = "NonTransfigurationItemOddAgingSuperMushroom";
        private const string ItemDataNonTransfigurationItemOddLimitationCivetCats = "NonTransfigurationItemOddLimitationCivetCats";
        private const string ItemDataNonTransfigurationItemOddAgingBananas = "NonTransfigurationItemOddAgingBananas";
        private const string ItemDataNonTransfigurationItemOddAgingLeaves = "NonTransfigurationItemOddAgingLeaves"; 
        private const string ItemDataNonTransfigurationItemOddAgingHelicopters = "NonTransfigurationItemOddAgingHelicopters";
    //------------------------------------------
    #endregion
    //------------------------------------------
    //------------------------------------------
    #region "3.字母道具"
    private const string ItemDataLetterItemDataRoot = "LetterItemRoot";
        /// <summary>
        /// Letter element. Its six odds attributes, five letters plus a bonus, go to and from
        /// LetterItemHoleData as strings.
        /// </summary>
        private const string ItemDataLetterItemData = "LetterItem";
        private const string ItemDataLetterItemID = "LetterItemID";
        private const string ItemDataLetterItemOddB = "LetterItemOddB";
        private const string ItemDataLetterItemOddO = "LetterItemOddO";
        private const string ItemDataLetterItemOddN = "LetterItemOddN";
        private const string ItemDataLetterItemOddU = "LetterItemOddU";
        private const string ItemDataLetterItemOddS = "LetterItemOddS";
        private const string ItemDataLetterItemOddBonus = "LetterItemOddBonus";
    //------------------------------------------
    #endregion
    //------------------------------------------
    //------------------------------------------
    #region "4.金币，积分，经验"
    //------------------------------------------
    private const string ItemDataGainItemDataRoot = "GainItemRoot";
        /// <summary>
        /// Gain element. Besides the three per-kind odds, it carries six odds per kind suffixed 5,
        /// 10, 25, 35, 50 and 100, read into and written from the ScoreOdds, CoinOdds and ExpOdds
        /// objects.
        /// </summary>
        private const string ItemDataGainItemData = "GainItem";
        private const string ItemDataGainItemID = "GainItemID";
        private const string ItemDataGainItemOddScore = "GainItemOddScore";
        private const string ItemDataGainItemOddCoin = "GainItemOddCoin";
        private const string ItemDataGainItemOddExp = "GainItemOddExp";
        private const string ItemDataGainScoreItemOdd5 = "GainScoreItemOdd5";
        private const string ItemDataGainScoreItemOdd10 = "GainScoreItemOdd10";
        private const string ItemDataGainScoreItemOdd25 = "GainScoreItemOdd25";
        private const string ItemDataGainScoreItemOdd35 = "GainScoreItemOdd35";
        private const string ItemDataGainScoreItemOdd50 = "GainScoreItemOdd50";
        private const string ItemDataGainScoreItemOdd100 = "GainScoreItemOdd100";

        /// <summary>
        /// Coin odds use the same six suffixes as the score odds above and map to CoinOdds.OddCoin5
        /// through OddCoin100.
        /// </summary>
        private const string ItemDataGainCoinItemOdd5 = "GainCoinItemOdd5";
        private const string ItemDataGainCoinItemOdd10 = "GainCoinItemOdd10";
        private const string ItemDataGainCoinItemOdd25 = "GainCoinItemOdd25";
        private const string ItemDataGainCoinItemOdd35 = "GainCoinItemOdd35";
        private const string ItemDataGainCoinItemOdd50 = "GainCoinItemOdd50";
        private const string ItemDataGainCoinItemOdd100 = "GainCoinItemOdd100";

        /// <summary>
        /// Experience odds follow the same suffix pattern and map to ExpOdds.OddExp5 through
        /// OddExp100.
        /// </summary>
        private const string ItemDataGainExpItemOdd5 = "GainExpItemOdd5";
        private const string ItemDataGainExpItemOdd10 = "GainExpItemOdd10";
        private const string ItemDataGainExpItemOdd25 = "GainExpItemOdd25";
        private const string ItemDataGainExpItemOdd35 = "GainExpItemOdd35";
        private const string ItemDataGainExpItemOdd50 = "GainExpItemOdd50";
        private const string ItemDataGainExpItemOdd100 = "GainExpItemOdd100";
    //------------------------------------------
    #endregion
    //------------------------------------------
    //1.1.物理道具
    private const string PhysicalItemData = "PhysicalItem";
    /// <summary>
    /// Physical item elements use their own attribute names, separate from the shared item names.
    /// Reading one kind with the other's keys finds no attribute, and the numeric parse then
    /// throws.
    /// </summary>
    private const string PhysicalItemAttributeID = "PhysicalItemID";
    private const string PhysicalItemAttributeX = "PhysicalItemX";
    private const string PhysicalItemAttributeY = "PhysicalItemY";
    private const string PhysicalItemAttributeGroupNum = "PhysicalItemGroupNum";
    private const string PhysicalItemAttributeGroupInnerID = "PhysicalItemGroupInnerID";
    #endregion
    //------------------
    #region "配置"
    //------------------
    private const string ConfigRoot = "root";
    /// <summary>
    /// Base name of the config file. Path and the .xml extension are added at every use, which
    /// gives Config.xml in the map folder.
    /// </summary>
    private const string ConfigFileName = "Config";
    private const string ConfigSceneFileRoot = "SceneFileDataRoot";
    /// <summary>
    /// Element name for one listed file. The bonus-time section uses an element with the same name.
    /// </summary>
    private const string ConfigSceneFileData = "FileData";
    private const string ConfigSceneFileDataAttributeFileName = "FileName";
    /// <summary>
    /// Holds the difficulty as the integer value of LevelDifficulty. The same name is reused for
    /// the difficulty attribute on a level file's root.
    /// </summary>
    private const string ConfigSceneFileDataAttributeLevelDifficulty = "Difficulty";
    private const string ConfigSceneFileDataAttributeDetail = "FileDetail";

    /// <summary>
    /// Section listing bonus-time files. GetFiles reads its entries with the scene attribute names,
    /// and SaveConfigMsg writes them back the same way.
    /// </summary>
    private const string ConfigBonusTimeFileRoot = "BonusTimeFileDataRoot";
    private const string ConfigBonusTimeFileData = "FileData";
    private const string ConfigBonusTimeFileDataAttributeFileName = "FileName";

    private const string ConfigLevelID = "LevelID";
    #endregion
    //------------------
    #region "基础变量"
    //------------------
    //私有基础参数
    string Path = Application.dataPath.Substring(0, Application.dataPath.Length - 1 - System.IO.Path.GetFileName(Application.dataPath).Length) + "/地图配置文件/";
    //全局参数
    public string MyFileName = string.Empty;//当前文件名
    /// <summary>
    /// Passed to the constructor or changed by SetLevelDifficulty. NewSaveItemDatas writes it onto
    /// the level root element as text.
    /// </summary>
    public int MyDifficulty = 1;//当前地图难度(默认为简单)
    #endregion
    //------------------
    #region "公开函数"
    //------------------
    public XMLHandler(bool isConfigFile, bool isNewGameLevel = false, string fileName = "", int Difficulty = 1)
    {
        // Path is the parent of Application.dataPath plus a fixed subfolder. For a dataPath of
        // C:/Game/Assets (14 characters), the last segment Assets (6) and its slash are cut,
        // leaving the first 7 characters, C:/Game, before the subfolder is appended. This step
        // makes the folder exist before any read or write, and Directory.CreateDirectory leaves an
        // existing folder as it is.
        if (!File.Exists(Path))
            Directory.CreateDirectory(Path);
        // Config mode loads Config.xml and creates an empty one only when loading fails and no
        // such file exists. If the file exists but cannot be parsed, nothing is created or
        // overwritten.
        if (isConfigFile)
        {
            // After a successful read, the loop condition touches AllGameLevelFiles, whose getter
            // runs GetFiles and fills both file lists. If that parse fails, the getter returns
            // null and the Count access throws out of the constructor.
            if (ReadXml(ConfigFileName))
            {
                for (int i = 0; i < AllGameLevelFiles.Count; i++)
                {
                }
            }
            else if (!File.Exists(Path + ConfigFileName + ".xml") && CreateConfigXMLFile(ConfigFileName))
            {
            }
        }
        else
        {
            // Name and difficulty are stored first because later saves write to Path + MyFileName
            // + .xml and put MyDifficulty on the root.
            MyFileName = fileName;
            MyDifficulty = Difficulty;
            // A new level always gets a fresh skeleton file, replacing any file with the same
            // name; otherwise the named file is loaded. Neither branch reads item data here,
            // because the list properties load it on first access.
            if (isNewGameLevel)
            {
                if (CreateGameLevelXMLFile(fileName))
                {
                }
            }
            else if (ReadXml(fileName))
            {
            }
        }
    }
    //获得XML数据
    public XmlDocument XMLDoc
    {
        // Returns the document held right now. ReadXml and each Create method replace it with a
        // new instance.
        get { return m_XMLDoc; }
    }
    //获得根的信息
    public XmlNode DataRootNode
    {
        // Finds the rootData element once and caches it. The cache is not cleared when m_XMLDoc is
        // replaced, so after a later ReadXml it still refers to the earlier document. On a config
        // document the lookup gives null.
        get
        {
            if (m_dataRootNode == null)
                m_dataRootNode = m_XMLDoc.SelectSingleNode(DataRoot);
            return m_dataRootNode;
        }
    }
    /// <summary>
    /// Builds an empty level document in memory: rootData with an empty PhysicalItemRootData
    /// section and an ItemRootData section holding the six empty item sub-sections. It then saves
    /// it as Path + fileName + .xml and keeps it as m_XMLDoc. Any exception, such as a folder that
    /// cannot be written, is logged and reported as false.
    /// </summary>
    private bool CreateGameLevelXMLFile(string fileName)
    {
        try
        {
            m_XMLDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = m_XMLDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            // DocumentElement is still null here, so InsertBefore with a null reference node
            // appends the declaration. Being the only child, it comes first, and the root appended
            // later follows it.
            m_XMLDoc.InsertBefore(xmldecl, m_XMLDoc.DocumentElement);
            XmlElement DataRootNode = m_XMLDoc.CreateElement(DataRoot);
            XmlElement landDataRootNode = m_XMLDoc.CreateElement(PhysicalItemDataRoot);
            DataRootNode.AppendChild(landDataRootNode);
            XmlElement itemDataRootNode = m_XMLDoc.CreateElement(ItemDataRoot);
            XmlElement transfigurationItemDataRootNode = m_XMLDoc.CreateElement(ItemDataTransfigurationItemDataRoot);
            XmlElement nonTransfigurationitemDataRootNode = m_XMLDoc.CreateElement(ItemDataNonTransfigurationItemDataRoot);
            XmlElement letterItemDataRootNode = m_XMLDoc.CreateElement(ItemDataLetterItemDataRoot);
            XmlElement gainItemDataRootNode = m_XMLDoc.CreateElement(ItemDataGainItemDataRoot);
            XmlElement coinGroupItemDataRootNode = m_XMLDoc.CreateElement(ItemDataCoinGroupItemDataRoot);
            XmlElement guideItemDataRootNode = m_XMLDoc.CreateElement(ItemDataGuideItemDataRoot);
            DataRootNode.AppendChild(itemDataRootNode);
            itemDataRootNode.AppendChild(transfigurationItemDataRootNode);
            itemDataRootNode.AppendChild(nonTransfigurationitemDataRootNode);
            itemDataRootNode.AppendChild(letterItemDataRootNode);
            itemDataRootNode.AppendChild(gainItemDataRootNode);
            itemDataRootNode.AppendChild(coinGroupItemDataRootNode);
            itemDataRootNode.AppendChild(guideItemDataRootNode);
            // The root is attached to the document only after its whole subtree is built, which
            // places it after the declaration.
            m_XMLDoc.AppendChild(DataRootNode);
            m_XMLDoc.Save(Path + fileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    /// <summary>
    /// Produces the same skeleton as CreateGameLevelXMLFile under the same element names: an empty
    /// physical section and six empty item sub-sections below rootData. It saves the result as Path
    /// + fileName + .xml and keeps it as m_XMLDoc.
    /// </summary>
    private bool CreateBonusTimeXMLFile(string fileName)
    {
        try
        {
            m_XMLDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = m_XMLDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            m_XMLDoc.InsertBefore(xmldecl, m_XMLDoc.DocumentElement);
            XmlElement dataRoot = m_XMLDoc.CreateElement(DataRoot);
            // The local variables shadow the constants of the same names, so the constants are
            // reached through the class name.
            XmlElement PhysicalItemDataRoot = m_XMLDoc.CreateElement(XMLHandler.PhysicalItemDataRoot);
            dataRoot.AppendChild(PhysicalItemDataRoot);
            XmlElement ItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataRoot);
            XmlElement TransfigurationItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataTransfigurationItemDataRoot);
            XmlElement NonTransfigurationItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataNonTransfigurationItemDataRoot);
            XmlElement LetterItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataLetterItemDataRoot);
            XmlElement GainItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataGainItemDataRoot);
            XmlElement CoinGroupItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataCoinGroupItemDataRoot);
            XmlElement GuideItemRoot = m_XMLDoc.CreateElement(XMLHandler.ItemDataGuideItemDataRoot);
            dataRoot.AppendChild(ItemRoot);
            ItemRoot.AppendChild(TransfigurationItemRoot);
            ItemRoot.AppendChild(NonTransfigurationItemRoot);
            ItemRoot.AppendChild(LetterItemRoot);
            ItemRoot.AppendChild(GainItemRoot);
            ItemRoot.AppendChild(CoinGroupItemRoot);
            ItemRoot.AppendChild(GuideItemRoot);
            m_XMLDoc.AppendChild(dataRoot);
            m_XMLDoc.Save(Path + fileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    /// <summary>
    /// Replaces m_XMLDoc with a fresh document before loading, so after a failed load the
    /// previously held document is no longer referenced here. Node caches filled earlier keep
    /// pointing into it, though. A missing file or malformed XML is logged and returns false.
    /// </summary>
    public bool ReadXml(string fileName)
    {
        try
        {
            m_XMLDoc = new XmlDocument();
            // With the resolver set to null, external DTDs or entities referenced by the file are
            // not fetched during Load.
            m_XMLDoc.XmlResolver = null;
            m_XMLDoc.Load(Path + fileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    /// <summary>
    /// The first read fills both file lists through GetFiles, and the getter returns null if that
    /// fails. GetFiles creates both lists before parsing, so after a failure partway through this
    /// field is already non-null, and later reads return the list as GetFiles left it without
    /// trying again.
    /// </summary>
    public List<MyXMLConfigFileData> AllBonusTimeFiles
    {
        get
        {
            if (m_allBonusTimeFiles == null)
            {
                if (GetFiles() == true)
                {
                    return m_allBonusTimeFiles;
                }
                else
                    return null;
            }
            else
                return m_allBonusTimeFiles;
        }
    }
    /// <summary>
    /// Changes the difficulty of entry i in the level list. Only when the value differs does it
    /// also set MyDifficulty and rewrite Config.xml through SaveConfigMsg. The list must already be
    /// loaded and i must be a valid index; neither is checked. Example: an entry already at D1
    /// given D1 again leaves the file untouched.
    /// </summary>
    public void SetLevelDifficulty(int i, LevelDifficulty levelDifficulty)
    {
        if (levelDifficulty != m_allSceneFiles[i].LevelDifficulty)
        {
            m_allSceneFiles[i].LevelDifficulty = levelDifficulty;
            // MyDifficulty takes the enum's integer value, the same form the config attribute
            // stores.
            MyDifficulty = (int)levelDifficulty;
            //保存关卡难度信息
            SaveConfigMsg();
        }
    }
    /// <summary>
    /// 获得所有游戏关卡文件名称
    /// </summary>
    public List<MyXMLConfigFileData> AllGameLevelFiles
    {
        // Same lazy pattern as AllBonusTimeFiles: the first read runs GetFiles, which fills both
        // lists, and null is returned only when that run fails.
        get
        {
            if (m_allSceneFiles == null)
            {
                if (GetFiles() == true)
                {
                    return m_allSceneFiles;
                }
                else
                    return null;
            }
            else
                return m_allSceneFiles;
        }
    }
    /// <summary>
    /// Caches the level-file section of the config root. On a level document, ConfigRootNode is
    /// null, so reading this property throws.
    /// </summary>
    public XmlNode SceneRootNode
    {
        get
        {
            if (m_sceneRoot == null)
                m_sceneRoot = ConfigRootNode.SelectSingleNode(ConfigSceneFileRoot);
            return m_sceneRoot;
        }
    }
    /// <summary>
    /// Caches the bonus-time section the same way. A null result is not remembered, so a missing
    /// section is looked up again on each read.
    /// </summary>
    public XmlNode BonusTimeRootNode
    {
        get
        {
            if (m_bonusTimeRoot == null)
                m_bonusTimeRoot = ConfigRootNode.SelectSingleNode(ConfigBonusTimeFileRoot);
            return m_bonusTimeRoot;
        }
    }
    /// <summary>
    /// Finds the document element named root and caches it once found. On a level document the
    /// lookup gives null and is retried on every read.
    /// </summary>
    public XmlNode ConfigRootNode
    {
        get
        {
            if (m_configRoot == null)
                m_configRoot = XMLDoc.SelectSingleNode(ConfigRoot);
            return m_configRoot;
        }
    }
    /// <summary>
    /// Writes a fresh config skeleton, root holding empty scene and bonus-time sections, to Path +
    /// fileName + .xml and keeps it as m_XMLDoc. The constructor calls it only when Config.xml
    /// could not be read and does not exist, so there it never replaces an existing file.
    /// </summary>
    private bool CreateConfigXMLFile(string fileName)
    {
        try
        {
            m_XMLDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = m_XMLDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            m_XMLDoc.InsertBefore(xmldecl, m_XMLDoc.DocumentElement);
            XmlElement config = m_XMLDoc.CreateElement(ConfigRoot);
            XmlElement sceneFileDataRoot = m_XMLDoc.CreateElement(ConfigSceneFileRoot);
            XmlElement bonusTimeFileDataRoot = m_XMLDoc.CreateElement(ConfigBonusTimeFileRoot);
            config.AppendChild(sceneFileDataRoot);
            config.AppendChild(bonusTimeFileDataRoot);
            m_XMLDoc.AppendChild(config);
            m_XMLDoc.Save(Path + fileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    /// <summary>
    /// Rebuilds both file lists from the config document. Each scene entry takes FileName,
    /// FileDetail and the integer Difficulty cast to LevelDifficulty. Each bonus-time entry takes
    /// the same two names and is given D1. A missing or non-numeric Difficulty, or a child that is
    /// not an element, throws; the exception is logged and turned into false.
    /// </summary>
    public bool GetFiles()
    {
        try
        {
            //bonusTime文件
            m_allBonusTimeFiles = new List<MyXMLConfigFileData>();
            //scene
            m_allSceneFiles = new List<MyXMLConfigFileData>();
            m_allSceneFiles.Clear();
            for (int i = 0; i < SceneRootNode.ChildNodes.Count; i++)
            {
                // The cast expects every child to be an element. A comment node in this section
                // raises InvalidCastException and ends the load in the catch.
                XmlElement node = (XmlElement)SceneRootNode.ChildNodes[i];
                MyXMLConfigFileData myXMLFileData = new MyXMLConfigFileData();
                myXMLFileData.FileName = node.GetAttribute(ConfigSceneFileDataAttributeFileName);
                myXMLFileData.FileDetail = node.GetAttribute(ConfigSceneFileDataAttributeDetail);
                // Example: Difficulty="2" becomes (LevelDifficulty)2. An absent attribute makes
                // int.Parse throw.
                myXMLFileData.LevelDifficulty = (LevelDifficulty)(int.Parse(node.GetAttribute(ConfigSceneFileDataAttributeLevelDifficulty)));
                m_allSceneFiles.Add(myXMLFileData);
            }
            m_allBonusTimeFiles.Clear();
            for (int i = 0; i < BonusTimeRootNode.ChildNodes.Count; i++)
            {
                XmlElement node = (XmlElement)BonusTimeRootNode.ChildNodes[i];
                MyXMLConfigFileData myXMLFileData = new MyXMLConfigFileData();
                myXMLFileData.FileName = node.GetAttribute(ConfigSceneFileDataAttributeFileName);
                myXMLFileData.FileDetail = node.GetAttribute(ConfigSceneFileDataAttributeDetail);
                // Bonus-time entries get no difficulty from the file, so each one is set to D1.
                // SaveConfigMsg then writes D1's integer value back for each.
                myXMLFileData.LevelDifficulty = LevelDifficulty.D1;
                m_allBonusTimeFiles.Add(myXMLFileData);
            }
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    //保存配置信息
    public bool SaveConfigMsg()
    {
        // Replaces both config sections with elements built from the in-memory lists and saves
        // Config.xml. The lists are what count here: an entry missing from a list disappears from
        // the file. Both lists must have been loaded, because a null list throws and the method
        // returns false. By then a section may already be cleared in memory, but the file is not
        // written.
        try
        {
            //保存各个文件名
            SceneRootNode.RemoveAll();
            for (int i = 0; i < m_allSceneFiles.Count; i++)
            {
                XmlElement node = m_XMLDoc.CreateElement(ConfigSceneFileData);
                node.SetAttribute(ConfigSceneFileDataAttributeFileName, m_allSceneFiles[i].FileName);
                node.SetAttribute(ConfigSceneFileDataAttributeDetail, m_allSceneFiles[i].FileDetail);
                // Difficulty is stored as the enum's integer text, the form GetFiles parses back.
                node.SetAttribute(ConfigSceneFileDataAttributeLevelDifficulty, (((int)m_allSceneFiles[i].LevelDifficulty).ToString()));
                SceneRootNode.AppendChild(node);

            }
            BonusTimeRootNode.RemoveAll();
            for (int i = 0; i < m_allBonusTimeFiles.Count; i++)
            {
                // Bonus-time entries use the scene element and attribute names. GetFiles reads
                // them back by attribute name only, so the round trip keeps FileName and
                // FileDetail.
                XmlElement node = m_XMLDoc.CreateElement(ConfigSceneFileData);
                node.SetAttribute(ConfigSceneFileDataAttributeFileName, m_allBonusTimeFiles[i].FileName);
                node.SetAttribute(ConfigSceneFileDataAttributeDetail, m_allBonusTimeFiles[i].FileDetail);
                node.SetAttribute(ConfigSceneFileDataAttributeLevelDifficulty, (((int)m_allBonusTimeFiles[i].LevelDifficulty).ToString()));
                BonusTimeRootNode.AppendChild(node);

            }
            // Saves the whole config document, not only the two rewritten sections.
            m_XMLDoc.Save(Path + ConfigFileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    //------------------
    #endregion
    //------------------
    #region "物理道具位置信息"
    //用于存储的临时地形点数据
    List<PhysicalItemData> m_physicalItemData = null;
    //获得地形点列表, 如果不存在则从xml文件中读取
    public List<PhysicalItemData> PhysicalItemsData
    {
        // The first read loads the physical items from the level file through GetLandDatas, and
        // the getter returns null if that fails. GetLandDatas resets the field to null on failure,
        // so the next read tries again.
        get
        {
            if (m_physicalItemData == null)
            {
                if (GetLandDatas() == true)
                    return m_physicalItemData;
                else
                    return null;
            }
            else
                return m_physicalItemData;
        }
        // The setter only replaces the cached list and does not touch the XML. SaveLandDatas takes
        // its data as a parameter instead.
        set { m_physicalItemData = value; }
    }
    //数据根节点
    XmlNode m_landDataRootNode = null;
    /// <summary>
    /// Resolves to the PhysicalItemRootData section under rootData and caches it after the first
    /// successful lookup.
    /// </summary>
    public XmlNode LandDataRootNode
    {
        get
        {
            if (m_landDataRootNode == null)
                m_landDataRootNode = DataRootNode.SelectSingleNode(PhysicalItemDataRoot);
            return m_landDataRootNode;
        }
    }
    //保存地形数据到XML文件
    public bool SaveLandDatas(List<PhysicalItemData> landDatas)
    {
        // Rewrites the physical section from the given list and saves the level file named by
        // MyFileName. Positions come from each item's Object transform rather than PosX and PosY,
        // so every entry needs an attached object. A null object throws and the method returns
        // false, after the section may already be cleared in memory. The cached PhysicalItemsData
        // list is not updated.
        try
        {
            LandDataRootNode.RemoveAll();
            // The list is copied to an array and the array is iterated, so the loop works on a
            // snapshot of the entries taken at this point.
            PhysicalItemData[] landDatasArray = new PhysicalItemData[landDatas.Count];
            landDatas.CopyTo(landDatasArray);
            for (int i = 0; i < landDatasArray.Length; i++)
            {
                XmlElement landData = XMLDoc.CreateElement(XMLHandler.PhysicalItemData);
                landData.SetAttribute(PhysicalItemAttributeID, landDatasArray[i].ID.ToString());
                // Example: an object at (3.5, -2) gets PhysicalItemX="3.5" and PhysicalItemY="-2"
                // through float.ToString in the current culture, which float.Parse reads back on
                // load.
                landData.SetAttribute(PhysicalItemAttributeX, landDatasArray[i].Object.transform.position.x.ToString());
                landData.SetAttribute(PhysicalItemAttributeY, landDatasArray[i].Object.transform.position.y.ToString());
                landData.SetAttribute(PhysicalItemAttributeGroupNum, landDatasArray[i].GroupNum.ToString());
                landData.SetAttribute(PhysicalItemAttributeGroupInnerID, landDatasArray[i].GroupInnerID.ToString());
                LandDataRootNode.AppendChild(landData);
            }
            XMLDoc.Save(Path + MyFileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    //从文档中获得地形数据
    public bool GetLandDatas()
    {
        // Parses every child of the physical section into a new list and installs it through the
        // PhysicalItemsData setter. ID, group number and group inner ID go through int.Parse, and
        // X and Y through float.Parse. An absent attribute or a non-element child throws, and the
        // catch logs it, clears the cache and returns false.
        try
        {
            // The field holds an empty list while parsing. On success the setter replaces it with
            // the parsed list; on failure it is reset to null.
            m_physicalItemData = new List<PhysicalItemData>();
            PhysicalItemData physicalItemData;
            List<PhysicalItemData> physicalItemsData = new List<PhysicalItemData>();
            for (int i = 0; i < LandDataRootNode.ChildNodes.Count; i++)
            {
                physicalItemData = new PhysicalItemData();
                XmlElement landData = (XmlElement)LandDataRootNode.ChildNodes[i];
                physicalItemData.ID = int.Parse(landData.GetAttribute(PhysicalItemAttributeID));
                physicalItemData.PosX = float.Parse(landData.GetAttribute(PhysicalItemAttributeX));
                physicalItemData.PosY = float.Parse(landData.GetAttribute(PhysicalItemAttributeY));
                physicalItemData.GroupNum = int.Parse(landData.GetAttribute(PhysicalItemAttributeGroupNum));
                physicalItemData.GroupInnerID = int.Parse(landData.GetAttribute(PhysicalItemAttributeGroupInnerID));
                physicalItemsData.Add(physicalItemData);
            }
            PhysicalItemsData = physicalItemsData;
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            m_physicalItemData = null;
            return false;
        }
    }
    #endregion
    //------------------
    #region "道具位置信息"
    //------------------
    private List<ItemData> m_baseItemData = new List<ItemData>();
    /// <summary>
    /// Rebuilds one shared list on every read from four item lists, in the order transfiguration,
    /// non-transfiguration, gain, letter. Coin group and guide entries are left out. The same
    /// instance is returned each time, so a list obtained earlier changes on the next read. If a
    /// getter returns null after a failed load, its Count access throws.
    /// </summary>
    public List<ItemData> BaseItemDatas
    {
        get
        {
            // Cleared first so that repeated reads do not pile up duplicate entries.
            m_baseItemData.Clear();
            for (int i = 0; i < TransfigurationItemsDatas.Count; i++) 
            {
                m_baseItemData.Add(TransfigurationItemsDatas[i]);
            }
            for (int i = 0; i < NonTransfigurationItemsDatas.Count; i++) 
            {
                m_baseItemData.Add(NonTransfigurationItemsDatas[i]);
            }
            for (int i = 0; i < GainItemHoleDatas.Count; i++) 
            {
                m_baseItemData.Add(GainItemHoleDatas[i]);
            }
            for (int i = 0; i < LetterItemHoleDatas.Count; i++)
            {
                m_baseItemData.Add(LetterItemHoleDatas[i]);
            }
            return m_baseItemData;
        }
    }
    /// <summary>
    /// Null means not loaded yet. NewGetItemDatas fills this field and the five sibling lists
    /// together.
    /// </summary>
    private List<TransfigurationItemHoleData> m_transfigurationItemsData = null;
    public List<TransfigurationItemHoleData> TransfigurationItemsDatas
    {
        // A read while this field is null triggers NewGetItemDatas, which reloads all six lists
        // from the XML at once and so also replaces any sibling list already cached.
        get
        {
            if (m_transfigurationItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_transfigurationItemsData;
                else
                    return null;
            }
            else
                return m_transfigurationItemsData;
        }
        // Assigning a list rewrites all six item sections and saves the file through
        // NewSaveItemDatas; the outcome is only logged, not returned. If a sibling list has not
        // been loaded yet, its getter inside the save reloads every list from the document. The
        // cached list afterwards may then be a freshly parsed one rather than the instance
        // assigned here.
        set 
        { 
            m_transfigurationItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    //非变身道具
    private List<NonTransfigurationItemHoleData> m_nonTransfigurationItemsData = null;
    public List<NonTransfigurationItemHoleData> NonTransfigurationItemsDatas
    {
        // Loads all item lists together on first need, the same way as the transfiguration getter.
        get
        {
            if (m_nonTransfigurationItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_nonTransfigurationItemsData;
                else
                    return null;
            }
            else
                return m_nonTransfigurationItemsData;
        }
        // Same save-on-assign behaviour as the transfiguration setter: the full item data of the
        // level is rewritten, not only this section.
        set
        {
            m_nonTransfigurationItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    /// <summary>
    /// Letter entries from the letter section. Null until the first item load.
    /// </summary>
    private List<LetterItemHoleData> m_letterItemsData = null;
    public List<LetterItemHoleData> LetterItemHoleDatas
    {
        // Loads all item lists together on first need. Returns null when NewGetItemDatas fails.
        get
        {
            if (m_letterItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_letterItemsData;
                else
                    return null;
            }
            else
                return m_letterItemsData;
        }
        // Assigning saves all item sections of the level through NewSaveItemDatas.
        set
        {
            m_letterItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    //offerItem
    private List<GainItemHoleData> m_gainItemsData = null;
    /// <summary>
    /// Gain entries, each carrying its nested score, coin and experience odds objects.
    /// </summary>
    public List<GainItemHoleData> GainItemHoleDatas
    {
        get
        {
            if (m_gainItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_gainItemsData;
                else
                    return null;
            }
            else
                return m_gainItemsData;
        }
        // Assigning triggers the full item save, including the eighteen suffixed gain odds per
        // entry.
        set
        {
            m_gainItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    //金币光环
    private List<ItemGroupData> m_coinGroupItemsData = null;
    /// <summary>
    /// Coin group entries store only ID and position in the file.
    /// </summary>
    public List<ItemGroupData> CoinGroupItemHoleDatas
    {
        get
        {
            if (m_coinGroupItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_coinGroupItemsData;
                else
                    return null;
            }
            else
                return m_coinGroupItemsData;
        }
        // Assigning saves every item section. If the coin group section is absent from the file,
        // that save adds it first.
        set
        {
            m_coinGroupItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    //引导标志
    private List<ItemGuideData> m_guideItemsData = null;
    /// <summary>
    /// Guide entries store only ID and position in the file.
    /// </summary>
    public List<ItemGuideData> GuideItemHoleDatas
    {
        get
        {
            if (m_guideItemsData == null)
            {
                if (NewGetItemDatas() == true)
                    return m_guideItemsData;
                else
                    return null;
            }
            else
                return m_guideItemsData;
        }
        // Assigning saves every item section, guide included, through NewSaveItemDatas.
        set
        {
            m_guideItemsData = value;
            if (NewSaveItemDatas())
            {
                Debug.Log("good!SaveItemDatas");
            }
            else
            {
                Debug.Log("hell!SaveItemDatas");
            }
        }
    }
    /// <summary>
    /// Cached coin group section. Unlike the guide getter, this one does not create the section, so
    /// it stays null for a file without it until NewSaveItemDatas adds one.
    /// </summary>
    private XmlNode m_coinGroupItemDataRootNode = null;//金币集合节点
    public XmlNode CoinGroupItemDataRootNode
    {
        get
        {
            if (m_coinGroupItemDataRootNode == null)
                m_coinGroupItemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataCoinGroupItemDataRoot);
            return m_coinGroupItemDataRootNode;
        }
    }
    private XmlNode m_guideItemDataRootNode = null;//引导节点
    public XmlNode GuideItemDataRootNode
    {
        // If the guide section is missing, the getter creates it and appends it under
        // ItemRootData, so it does not return null while ItemRootData exists. Reading it, even
        // inside NewGetItemDatas, can therefore change the in-memory document, and the change
        // reaches disk on the next save.
        get
        {
            if (m_guideItemDataRootNode == null)
                m_guideItemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataGuideItemDataRoot);
            if (m_guideItemDataRootNode == null)
            {
                XmlElement guideItemDataRootNode = m_XMLDoc.CreateElement(ItemDataGuideItemDataRoot);
                ItemDataRootNode.AppendChild(guideItemDataRootNode);
                m_guideItemDataRootNode = guideItemDataRootNode;
            }
            return m_guideItemDataRootNode;
        }
    }
    private XmlNode m_transfigurationItemDataRootNode = null;//变身道具节点
    public XmlNode TransfigurationItemDataRootNode
    {
        get
        {
            // Cached transfiguration section. NewGetItemDatas needs it; if it is missing, reading
            // its children throws and the load fails.
            if (m_transfigurationItemDataRootNode == null)
                m_transfigurationItemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataTransfigurationItemDataRoot);
            return m_transfigurationItemDataRootNode;
        }
    }
    private XmlNode m_nonTransfigurationitemDataRootNode = null;//非变身道具节点
    public XmlNode NonTransfigurationItemDataRootNode
    {
        get
        {
            // Cached non-transfiguration section, required in the same way as the transfiguration
            // one.
            if (m_nonTransfigurationitemDataRootNode == null)
                m_nonTransfigurationitemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataNonTransfigurationItemDataRoot);
            return m_nonTransfigurationitemDataRootNode;
        }
    }
    private XmlNode m_letterItemDataRootNode = null;//字母节点
    public XmlNode LetterItemDataRootNode
    {
        get
        {
            // Cached letter section, required when loading and saving items.
            if (m_letterItemDataRootNode == null)
                m_letterItemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataLetterItemDataRoot);
            return m_letterItemDataRootNode;
        }
    }
    private XmlNode m_gainItemDataRootNode = null;//金币积分经验节点
    public XmlNode GainItemDataRootNode
    {
        get
        {
            // Cached gain section, required when loading and saving items.
            if (m_gainItemDataRootNode == null)
                m_gainItemDataRootNode = ItemDataRootNode.SelectSingleNode(ItemDataGainItemDataRoot);
            return m_gainItemDataRootNode;
        }
    }
    private XmlNode m_itemDataRootNode = null;//道具节点
    public XmlNode ItemDataRootNode
    {
        get
        {
            // Resolved through DataRootNode, so every item section getter depends on rootData
            // having been found in the current document.
            if (m_itemDataRootNode == null)
                m_itemDataRootNode = DataRootNode.SelectSingleNode(ItemDataRoot);
            return m_itemDataRootNode;
        }
    }
    //保存道具信息
    public bool NewSaveItemDatas()
    {
        // Rewrites the whole item part of the level file in a fixed order. The difficulty
        // attribute comes first, then the transfiguration, non-transfiguration, letter, gain, coin
        // group and guide sections, each cleared and rebuilt from its list. Finally it saves the
        // file named by MyFileName. An exception leaves the sections handled so far rebuilt in
        // memory, saves nothing and returns false.
        try
        {
            //获得部分
            XmlElement UniversalData = (XmlElement)XMLDoc.SelectSingleNode(XMLHandler.DataRoot);
            //私有部分
            if (CoinGroupItemDataRootNode == null)
            {
                // The coin group section is added when the loaded file lacks it. The getter below
                // then finds it, because its cached value was still null and the lookup runs
                // again.
                XmlElement coinGroupItemDataRootNode = m_XMLDoc.CreateElement(ItemDataCoinGroupItemDataRoot);
                ItemDataRootNode.AppendChild(coinGroupItemDataRootNode);
            }
            //关卡难度信息
            UniversalData.SetAttribute(ConfigSceneFileDataAttributeLevelDifficulty, MyDifficulty.ToString());
            //变身数据存储
            TransfigurationItemDataRootNode.RemoveAll();
            // Count is read through the getter, which loads all lists from the document if this
            // one was never loaded. CopyTo then fills the array from that same list.
            TransfigurationItemHoleData[] TransfigurationItemHoleDatas = new TransfigurationItemHoleData[TransfigurationItemsDatas.Count];
            TransfigurationItemsDatas.CopyTo(TransfigurationItemHoleDatas);
            for (int i = 0; i < TransfigurationItemHoleDatas.Length; i++)
            {
                XmlElement TransfigurationItemData = XMLDoc.CreateElement(ItemDataTransfigurationItemData);
                TransfigurationItemData.SetAttribute(ItemAttributeID, TransfigurationItemHoleDatas[i].ID.ToString());
                // X and Y come from the live transform, not from PosX and PosY, so each entry's
                // Object must be set and its current scene position is what gets saved.
                TransfigurationItemData.SetAttribute(ItemAttributeX, TransfigurationItemHoleDatas[i].Object.transform.position.x.ToString());
                TransfigurationItemData.SetAttribute(ItemAttributeY, TransfigurationItemHoleDatas[i].Object.transform.position.y.ToString());
                TransfigurationItemData.SetAttribute(ItemAttributeGroupNum, TransfigurationItemHoleDatas[i].GroupNum.ToString());
                TransfigurationItemData.SetAttribute(ItemAttributeGroupInnerID, TransfigurationItemHoleDatas[i].GroupInnerID.ToString());
                TransfigurationItemData.SetAttribute(ItemDataTransfigurationItemOddSuperMushRoom, TransfigurationItemHoleDatas[i].SuperMushRoomOdd);
                TransfigurationItemData.SetAttribute(ItemDataTransfigurationItemOddLeopardCat, TransfigurationItemHoleDatas[i].LeopardCatOdd);
                TransfigurationItemData.SetAttribute(ItemDataTransfigurationItemOddBanana, TransfigurationItemHoleDatas[i].BananaOdd);
                TransfigurationItemData.SetAttribute(ItemDataTransfigurationItemOddDragonFlay, TransfigurationItemHoleDatas[i].DragonFlayOdd);
                TransfigurationItemData.SetAttribute(ItemDataTransfigurationItemOddLeaf, TransfigurationItemHoleDatas[i].LeafOdd);
                TransfigurationItemDataRootNode.AppendChild(TransfigurationItemData);
            }
            //非变身数据存储
            NonTransfigurationItemDataRootNode.RemoveAll();
            // If this list was never loaded, this getter is where NewGetItemDatas runs. The
            // transfiguration section has already been rewritten in memory by then, so the reload
            // reads those new entries back without setting their Object.
            NonTransfigurationItemHoleData[] NonTransfigurationItemHoleDatas = new NonTransfigurationItemHoleData[NonTransfigurationItemsDatas.Count];
            NonTransfigurationItemsDatas.CopyTo(NonTransfigurationItemHoleDatas);
            for (int i = 0; i < NonTransfigurationItemHoleDatas.Length; i++)
            {
                XmlElement NonTransfigurationItemData = XMLDoc.CreateElement(ItemDataNonTransfigurationItemData);
                NonTransfigurationItemData.SetAttribute(ItemAttributeID, NonTransfigurationItemHoleDatas[i].ID.ToString());
                NonTransfigurationItemData.SetAttribute(ItemAttributeX, NonTransfigurationItemHoleDatas[i].Object.transform.position.x.ToString());
                NonTransfigurationItemData.SetAttribute(ItemAttributeY, NonTransfigurationItemHoleDatas[i].Object.transform.position.y.ToString());
                NonTransfigurationItemData.SetAttribute(ItemAttributeGroupNum, NonTransfigurationItemHoleDatas[i].GroupNum.ToString());
                NonTransfigurationItemData.SetAttribute(ItemAttributeGroupInnerID, NonTransfigurationItemHoleDatas[i].GroupInnerID.ToString());
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddShield, NonTransfigurationItemHoleDatas[i].ShieldOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddShoes, NonTransfigurationItemHoleDatas[i].ShoesOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddRocket, NonTransfigurationItemHoleDatas[i].RocketOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddSteelBall, NonTransfigurationItemHoleDatas[i].SteelBallOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddParachute, NonTransfigurationItemHoleDatas[i].ParachuteOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddMagnet, NonTransfigurationItemHoleDatas[i].MagnetOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddLimitationCivetCats, NonTransfigurationItemHoleDatas[i].LimitationCivetCatsOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddAntiMagnet, NonTransfigurationItemHoleDatas[i].AntiMagnetOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddAgingSuperMushroom, NonTransfigurationItemHoleDatas[i].AgingSuperMushroomOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddAgingLeaves, NonTransfigurationItemHoleDatas[i].AgingLeavesOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddAgingHelicopters, NonTransfigurationItemHoleDatas[i].AgingHelicoptersOdd);
                NonTransfigurationItemData.SetAttribute(ItemDataNonTransfigurationItemOddAgingBananas, NonTransfigurationItemHoleDatas[i].AgingBananasOdd);
                NonTransfigurationItemDataRootNode.AppendChild(NonTransfigurationItemData);
            }
            // Letter section: the shared position and group attributes plus the six letter odds.
            LetterItemDataRootNode.RemoveAll();
            LetterItemHoleData[] letterItemHoleDatas = new LetterItemHoleData[LetterItemHoleDatas.Count];
            LetterItemHoleDatas.CopyTo(letterItemHoleDatas);
            for (int i = 0; i < letterItemHoleDatas.Length; i++)
            {
                XmlElement LetterItemData = XMLDoc.CreateElement(ItemDataLetterItemData);
                LetterItemData.SetAttribute(ItemAttributeID, letterItemHoleDatas[i].ID.ToString());
                LetterItemData.SetAttribute(ItemAttributeX, letterItemHoleDatas[i].Object.transform.position.x.ToString());
                LetterItemData.SetAttribute(ItemAttributeY, letterItemHoleDatas[i].Object.transform.position.y.ToString());
                LetterItemData.SetAttribute(ItemAttributeGroupNum, letterItemHoleDatas[i].GroupNum.ToString());
                LetterItemData.SetAttribute(ItemAttributeGroupInnerID, letterItemHoleDatas[i].GroupInnerID.ToString());
                LetterItemData.SetAttribute(ItemDataLetterItemOddB, letterItemHoleDatas[i].BOdd);
                LetterItemData.SetAttribute(ItemDataLetterItemOddO, letterItemHoleDatas[i].OOdd);
                LetterItemData.SetAttribute(ItemDataLetterItemOddN, letterItemHoleDatas[i].NOdd);
                LetterItemData.SetAttribute(ItemDataLetterItemOddU, letterItemHoleDatas[i].UOdd);
                LetterItemData.SetAttribute(ItemDataLetterItemOddS, letterItemHoleDatas[i].SOdd);
                LetterItemData.SetAttribute(ItemDataLetterItemOddBonus, letterItemHoleDatas[i].BonusOdd);
                LetterItemDataRootNode.AppendChild(LetterItemData);
            }
            // Gain section: three per-kind odds, then six suffixed odds for each of score, coin
            // and experience. The suffixed odds come from the nested odds objects, which must not
            // be null.
            GainItemDataRootNode.RemoveAll();
            GainItemHoleData[] gainItemHoleDatas = new GainItemHoleData[GainItemHoleDatas.Count];
            GainItemHoleDatas.CopyTo(gainItemHoleDatas);
            for (int i = 0; i < gainItemHoleDatas.Length; i++)
            {
                XmlElement GainItemData = XMLDoc.CreateElement(ItemDataGainItemData);
                GainItemData.SetAttribute(ItemAttributeID, gainItemHoleDatas[i].ID.ToString());
                GainItemData.SetAttribute(ItemAttributeX, gainItemHoleDatas[i].Object.transform.position.x.ToString());
                GainItemData.SetAttribute(ItemAttributeY, gainItemHoleDatas[i].Object.transform.position.y.ToString());
                GainItemData.SetAttribute(ItemAttributeGroupNum, gainItemHoleDatas[i].GroupNum.ToString());
                GainItemData.SetAttribute(ItemAttributeGroupInnerID, gainItemHoleDatas[i].GroupInnerID.ToString());
                GainItemData.SetAttribute(ItemDataGainItemOddScore, gainItemHoleDatas[i].ScoreOdd);
                GainItemData.SetAttribute(ItemDataGainItemOddCoin, gainItemHoleDatas[i].CoinOdd);
                GainItemData.SetAttribute(ItemDataGainItemOddExp, gainItemHoleDatas[i].ExpOdd);

                GainItemData.SetAttribute(ItemDataGainScoreItemOdd5, gainItemHoleDatas[i].ScoreOdds.OddScore5);
                GainItemData.SetAttribute(ItemDataGainScoreItemOdd10, gainItemHoleDatas[i].ScoreOdds.OddScore10);
                GainItemData.SetAttribute(ItemDataGainScoreItemOdd25, gainItemHoleDatas[i].ScoreOdds.OddScore25);
                GainItemData.SetAttribute(ItemDataGainScoreItemOdd35, gainItemHoleDatas[i].ScoreOdds.OddScore35);
                GainItemData.SetAttribute(ItemDataGainScoreItemOdd50, gainItemHoleDatas[i].ScoreOdds.OddScore50);
                GainItemData.SetAttribute(ItemDataGainScoreItemOdd100, gainItemHoleDatas[i].ScoreOdds.OddScore100);

                GainItemData.SetAttribute(ItemDataGainCoinItemOdd5, gainItemHoleDatas[i].CoinOdds.OddCoin5);
                GainItemData.SetAttribute(ItemDataGainCoinItemOdd10, gainItemHoleDatas[i].CoinOdds.OddCoin10);
                GainItemData.SetAttribute(ItemDataGainCoinItemOdd25, gainItemHoleDatas[i].CoinOdds.OddCoin25);
                GainItemData.SetAttribute(ItemDataGainCoinItemOdd35, gainItemHoleDatas[i].CoinOdds.OddCoin35);
                GainItemData.SetAttribute(ItemDataGainCoinItemOdd50, gainItemHoleDatas[i].CoinOdds.OddCoin50);
                GainItemData.SetAttribute(ItemDataGainCoinItemOdd100, gainItemHoleDatas[i].CoinOdds.OddCoin100);

                GainItemData.SetAttribute(ItemDataGainExpItemOdd5, gainItemHoleDatas[i].ExpOdds.OddExp5);
                GainItemData.SetAttribute(ItemDataGainExpItemOdd10, gainItemHoleDatas[i].ExpOdds.OddExp10);
                GainItemData.SetAttribute(ItemDataGainExpItemOdd25, gainItemHoleDatas[i].ExpOdds.OddExp25);
                GainItemData.SetAttribute(ItemDataGainExpItemOdd35, gainItemHoleDatas[i].ExpOdds.OddExp35);
                GainItemData.SetAttribute(ItemDataGainExpItemOdd50, gainItemHoleDatas[i].ExpOdds.OddExp50);
                GainItemData.SetAttribute(ItemDataGainExpItemOdd100, gainItemHoleDatas[i].ExpOdds.OddExp100);
                GainItemDataRootNode.AppendChild(GainItemData);
            }
            /////金币集合
            CoinGroupItemDataRootNode.RemoveAll();
            // Coin group and guide entries keep only ID and position; group number, group inner ID
            // and odds are not written for them.
            ItemGroupData[] itemGroupHoleDatas = new ItemGroupData[CoinGroupItemHoleDatas.Count];
            CoinGroupItemHoleDatas.CopyTo(itemGroupHoleDatas);
            for (int i = 0; i < itemGroupHoleDatas.Length; i++)
            {
                XmlElement CoinGroupItem = XMLDoc.CreateElement(ItemDataCoinGroupItemData);
                CoinGroupItem.SetAttribute(ItemAttributeID, itemGroupHoleDatas[i].ID.ToString());
                CoinGroupItem.SetAttribute(ItemAttributeX, itemGroupHoleDatas[i].Object.transform.position.x.ToString());
                CoinGroupItem.SetAttribute(ItemAttributeY, itemGroupHoleDatas[i].Object.transform.position.y.ToString());
                CoinGroupItemDataRootNode.AppendChild(CoinGroupItem);
            }
            //引导标志
            GuideItemDataRootNode.RemoveAll();
            // GuideItemDataRootNode above creates the guide section if it was missing, so
            // RemoveAll has a node to clear whenever ItemRootData exists.
            ItemGuideData[] itemGuideHoleDatas = new ItemGuideData[GuideItemHoleDatas.Count];
            GuideItemHoleDatas.CopyTo(itemGuideHoleDatas);
            for (int i = 0; i < itemGuideHoleDatas.Length; i++)
            {
                XmlElement GuideItem = XMLDoc.CreateElement(ItemDataGuideItemData);
                GuideItem.SetAttribute(ItemAttributeID, itemGuideHoleDatas[i].ID.ToString());
                GuideItem.SetAttribute(ItemAttributeX, itemGuideHoleDatas[i].Object.transform.position.x.ToString());
                GuideItem.SetAttribute(ItemAttributeY, itemGuideHoleDatas[i].Object.transform.position.y.ToString());
                GuideItemDataRootNode.AppendChild(GuideItem);
            }
            // The file is saved once, after all sections are rebuilt. A failure before this line
            // means nothing from this call reaches disk.
            XMLDoc.Save(Path + MyFileName + ".xml");
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    /// <summary>
    /// Parses all six item sections of the current document into new lists. Each field is assigned
    /// as soon as its section is done, in the order transfiguration, non-transfiguration, letter,
    /// gain, coin group, guide. A parse error in a later section leaves the earlier fields already
    /// replaced and the rest unchanged, and the method returns false after logging. Positions go
    /// into PosX and PosY; no Object is set.
    /// </summary>
    public bool NewGetItemDatas()
    {
        try
        {
            //变身道具
            TransfigurationItemHoleData transfigurationItemHoleData;
            List<TransfigurationItemHoleData> TransfigurationItemsData = new List<TransfigurationItemHoleData>();
            // The first four sections are required. If one is missing, its getter yields null, the
            // ChildNodes access throws and the load ends in the catch.
            for (int i = 0; i < TransfigurationItemDataRootNode.ChildNodes.Count; i++)
            {
                transfigurationItemHoleData = new TransfigurationItemHoleData();
                XmlElement TransfigurationItemData = (XmlElement)TransfigurationItemDataRootNode.ChildNodes[i];
                // Numeric attributes must be present and parse; an absent one throws. Odds
                // attributes are copied as strings, and an absent one comes back as an empty
                // string from GetAttribute.
                transfigurationItemHoleData.ID = int.Parse(TransfigurationItemData.GetAttribute(ItemAttributeID));
                transfigurationItemHoleData.PosX = float.Parse(TransfigurationItemData.GetAttribute(ItemAttributeX));
                transfigurationItemHoleData.PosY = float.Parse(TransfigurationItemData.GetAttribute(ItemAttributeY));
                transfigurationItemHoleData.GroupNum = int.Parse(TransfigurationItemData.GetAttribute(ItemAttributeGroupNum));
                transfigurationItemHoleData.GroupInnerID = int.Parse(TransfigurationItemData.GetAttribute(ItemAttributeGroupInnerID));
                transfigurationItemHoleData.SuperMushRoomOdd = TransfigurationItemData.GetAttribute(ItemDataTransfigurationItemOddSuperMushRoom);
                transfigurationItemHoleData.LeopardCatOdd = TransfigurationItemData.GetAttribute(ItemDataTransfigurationItemOddLeopardCat);
                transfigurationItemHoleData.BananaOdd = TransfigurationItemData.GetAttribute(ItemDataTransfigurationItemOddBanana);
                transfigurationItemHoleData.LeafOdd = TransfigurationItemData.GetAttribute(ItemDataTransfigurationItemOddLeaf);
                transfigurationItemHoleData.DragonFlayOdd = TransfigurationItemData.GetAttribute(ItemDataTransfigurationItemOddDragonFlay);
                TransfigurationItemsData.Add(transfigurationItemHoleData);
            }
            // Assigned to the field directly, bypassing the setter, which would otherwise save the
            // file in the middle of a load.
            m_transfigurationItemsData = TransfigurationItemsData;
            //非变身部分
            NonTransfigurationItemHoleData nonTransfigurationItemHoleData;
            List<NonTransfigurationItemHoleData> NonTransfigurationItemsData = new List<NonTransfigurationItemHoleData>();
            for (int i = 0; i < NonTransfigurationItemDataRootNode.ChildNodes.Count; i++)
            {
                nonTransfigurationItemHoleData = new NonTransfigurationItemHoleData();
                XmlElement NonTransfigurationItemData = (XmlElement)NonTransfigurationItemDataRootNode.ChildNodes[i];
                nonTransfigurationItemHoleData.ID = int.Parse(NonTransfigurationItemData.GetAttribute(ItemAttributeID));
                nonTransfigurationItemHoleData.PosX = float.Parse(NonTransfigurationItemData.GetAttribute(ItemAttributeX));
                nonTransfigurationItemHoleData.PosY = float.Parse(NonTransfigurationItemData.GetAttribute(ItemAttributeY));
                nonTransfigurationItemHoleData.GroupNum = int.Parse(NonTransfigurationItemData.GetAttribute(ItemAttributeGroupNum));
                nonTransfigurationItemHoleData.GroupInnerID = int.Parse(NonTransfigurationItemData.GetAttribute(ItemAttributeGroupInnerID));
                nonTransfigurationItemHoleData.ShieldOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddShield);
                nonTransfigurationItemHoleData.ShoesOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddShoes);
                nonTransfigurationItemHoleData.RocketOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddRocket);
                nonTransfigurationItemHoleData.SteelBallOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddSteelBall);
                nonTransfigurationItemHoleData.ParachuteOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddParachute);
                nonTransfigurationItemHoleData.MagnetOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddMagnet);
                nonTransfigurationItemHoleData.LimitationCivetCatsOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddLimitationCivetCats);
                nonTransfigurationItemHoleData.AntiMagnetOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddAntiMagnet);
                nonTransfigurationItemHoleData.AgingSuperMushroomOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddAgingSuperMushroom);
                nonTransfigurationItemHoleData.AgingLeavesOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddAgingLeaves);
                nonTransfigurationItemHoleData.AgingHelicoptersOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddAgingHelicopters);
                nonTransfigurationItemHoleData.AgingBananasOdd = NonTransfigurationItemData.GetAttribute(ItemDataNonTransfigurationItemOddAgingBananas);
                NonTransfigurationItemsData.Add(nonTransfigurationItemHoleData);
            }
            m_nonTransfigurationItemsData = NonTransfigurationItemsData;
            //letter
            LetterItemHoleData letterItemHoleData;
            List<LetterItemHoleData> LetterItemDatas = new List<LetterItemHoleData>();
            for (int i = 0; i < LetterItemDataRootNode.ChildNodes.Count; i++)
            {
                letterItemHoleData = new LetterItemHoleData();
                XmlElement LetterItemData = (XmlElement)LetterItemDataRootNode.ChildNodes[i];
                letterItemHoleData.ID = int.Parse(LetterItemData.GetAttribute(ItemAttributeID));
                letterItemHoleData.PosX = float.Parse(LetterItemData.GetAttribute(ItemAttributeX));
                letterItemHoleData.PosY = float.Parse(LetterItemData.GetAttribute(ItemAttributeY));
                letterItemHoleData.GroupNum = int.Parse(LetterItemData.GetAttribute(ItemAttributeGroupNum));
                letterItemHoleData.GroupInnerID = int.Parse(LetterItemData.GetAttribute(ItemAttributeGroupInnerID));
                letterItemHoleData.BOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddB);
                letterItemHoleData.OOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddO);
                letterItemHoleData.NOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddN);
                letterItemHoleData.UOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddU);
                letterItemHoleData.SOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddS);
                letterItemHoleData.BonusOdd = LetterItemData.GetAttribute(ItemDataLetterItemOddBonus);
                LetterItemDatas.Add(letterItemHoleData);
            }
            m_letterItemsData = LetterItemDatas;
            //offerItem
            GainItemHoleData gainItemHoleData;
            List<GainItemHoleData> GainItemDatas = new List<GainItemHoleData>();
            for (int i = 0; i < GainItemDataRootNode.ChildNodes.Count; i++)
            {
                gainItemHoleData = new GainItemHoleData();
                // The nested odds objects are created before any attribute is copied, because the
                // copies below write through ScoreOdds, CoinOdds and ExpOdds.
                gainItemHoleData.CoinOdds = new CoinOddData();
                gainItemHoleData.ExpOdds = new ExpOddData();
                gainItemHoleData.ScoreOdds = new ScoreOddData();
                XmlElement GainItemData = (XmlElement)GainItemDataRootNode.ChildNodes[i];
                gainItemHoleData.ID = int.Parse(GainItemData.GetAttribute(ItemAttributeID));
                gainItemHoleData.PosX = float.Parse(GainItemData.GetAttribute(ItemAttributeX));
                gainItemHoleData.PosY = float.Parse(GainItemData.GetAttribute(ItemAttributeY));
                gainItemHoleData.GroupNum = int.Parse(GainItemData.GetAttribute(ItemAttributeGroupNum));
                gainItemHoleData.GroupInnerID = int.Parse(GainItemData.GetAttribute(ItemAttributeGroupInnerID));
                gainItemHoleData.ScoreOdd = GainItemData.GetAttribute(ItemDataGainItemOddScore);
                gainItemHoleData.CoinOdd = GainItemData.GetAttribute(ItemDataGainItemOddCoin);
                gainItemHoleData.ExpOdd = GainItemData.GetAttribute(ItemDataGainItemOddExp);

                // Example: GainScoreItemOdd25 lands in ScoreOdds.OddScore25, mirroring the save
                // side attribute for attribute.
                gainItemHoleData.ScoreOdds.OddScore5 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd5);
                gainItemHoleData.ScoreOdds.OddScore10 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd10);
                gainItemHoleData.ScoreOdds.OddScore25 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd25);
                gainItemHoleData.ScoreOdds.OddScore35 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd35);
                gainItemHoleData.ScoreOdds.OddScore50 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd50);
                gainItemHoleData.ScoreOdds.OddScore100 = GainItemData.GetAttribute(ItemDataGainScoreItemOdd100);

                gainItemHoleData.CoinOdds.OddCoin5 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd5);
                gainItemHoleData.CoinOdds.OddCoin10 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd10);
                gainItemHoleData.CoinOdds.OddCoin25 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd25);
                gainItemHoleData.CoinOdds.OddCoin35 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd35);
                gainItemHoleData.CoinOdds.OddCoin50 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd50);
                gainItemHoleData.CoinOdds.OddCoin100 = GainItemData.GetAttribute(ItemDataGainCoinItemOdd100);

                gainItemHoleData.ExpOdds.OddExp5 = GainItemData.GetAttribute(ItemDataGainExpItemOdd5);
                gainItemHoleData.ExpOdds.OddExp10 = GainItemData.GetAttribute(ItemDataGainExpItemOdd10);
                gainItemHoleData.ExpOdds.OddExp25 = GainItemData.GetAttribute(ItemDataGainExpItemOdd25);
                gainItemHoleData.ExpOdds.OddExp35 = GainItemData.GetAttribute(ItemDataGainExpItemOdd35);
                gainItemHoleData.ExpOdds.OddExp50 = GainItemData.GetAttribute(ItemDataGainExpItemOdd50);
                gainItemHoleData.ExpOdds.OddExp100 = GainItemData.GetAttribute(ItemDataGainExpItemOdd100);
                GainItemDatas.Add(gainItemHoleData);
            }
            m_gainItemsData = GainItemDatas;
            //金币集合
            ItemGroupData itemGroupData;
            List<ItemGroupData> CoinGroupItemData = new List<ItemGroupData>();
            // The coin group section is optional on read. When it is missing, the list stays
            // empty.
            if (CoinGroupItemDataRootNode != null)
            {
                for (int i = 0; i < CoinGroupItemDataRootNode.ChildNodes.Count; i++)
                {
                    itemGroupData = new ItemGroupData();
                    XmlElement CoinGroupItem = (XmlElement)CoinGroupItemDataRootNode.ChildNodes[i];
                    itemGroupData.ID = int.Parse(CoinGroupItem.GetAttribute(ItemAttributeID));
                    itemGroupData.PosX = float.Parse(CoinGroupItem.GetAttribute(ItemAttributeX));
                    itemGroupData.PosY = float.Parse(CoinGroupItem.GetAttribute(ItemAttributeY));
                    CoinGroupItemData.Add(itemGroupData);
                }
            }
            m_coinGroupItemsData = CoinGroupItemData;
            //引导标志
            ItemGuideData itemGuideData;
            List<ItemGuideData> GuideItemData = new List<ItemGuideData>();
            // The guide getter creates the section if it is absent, so this check passes whenever
            // ItemRootData exists, and a newly created section simply has no children.
            if (GuideItemDataRootNode != null)
            {
                for (int i = 0; i < GuideItemDataRootNode.ChildNodes.Count; i++)
                {
                    itemGuideData = new ItemGuideData();
                    XmlElement GuideItem = (XmlElement)GuideItemDataRootNode.ChildNodes[i];
                    itemGuideData.ID = int.Parse(GuideItem.GetAttribute(ItemAttributeID));
                    itemGuideData.PosX = float.Parse(GuideItem.GetAttribute(ItemAttributeX));
                    itemGuideData.PosY = float.Parse(GuideItem.GetAttribute(ItemAttributeY));
                    GuideItemData.Add(itemGuideData);
                }
            }
            // Only after this last assignment do all six lists come from the same read.
            m_guideItemsData = GuideItemData;
            return true;
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
    }
    #endregion
    //------------------
    #region "变量"
    //------------------
    XmlDocument m_XMLDoc = null;//XMLDoc;
    /// <summary>
    /// Cached rootData element of a level document. It is set on first lookup and not reset when
    /// m_XMLDoc changes.
    /// </summary>
    XmlNode m_dataRootNode = null;
    /// <summary>
    /// Level file entries from the config, null until GetFiles runs. SetLevelDifficulty edits them
    /// in place and SaveConfigMsg writes them out.
    /// </summary>
    List<MyXMLConfigFileData> m_allSceneFiles = null;//存储所有场景文件的名称
    /// <summary>
    /// Bonus-time entries from the config, each given difficulty D1 by GetFiles.
    /// </summary>
    List<MyXMLConfigFileData> m_allBonusTimeFiles = null;//存储所有bonustime场景的名称
    /// <summary>
    /// Cached config root, looked up again on each read while still null.
    /// </summary>
    XmlNode m_configRoot;//配置文件头
    /// <summary>
    /// Cached level-file section below the config root.
    /// </summary>
    XmlNode m_sceneRoot;//子关卡文件头
    /// <summary>
    /// Cached bonus-time section below the config root, looked up again while null.
    /// </summary>
    XmlNode m_bonusTimeRoot;
    #endregion
}
