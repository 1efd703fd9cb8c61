/*
 * One entry of the level index Config.xml (XMLHandler.GetFiles): a level file's name, the
 * designers' description of it and its difficulty.
 */

public class MyXMLConfigFileData
{
    /// <summary>
    /// The level file's name without ".xml" (the platform number).
    /// </summary>
    public string FileName;
    public string FileDetail;
    public LevelDifficulty LevelDifficulty;
}
