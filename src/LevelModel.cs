/*
 * A level handed out by PlanetModel: its place in the run, its kind and the layout ID it loads
 * (m_isFile: the layout comes from a local file).
 */
public class LevelModel : Model
{
    public const string ModelName = "Level";
    public bool m_isFile;
    private int m_index;
    private LevelTypes m_type;
    private string m_levelID;

    public LevelModel()
    {
        m_modelName = ModelName;
    }

    public void Init(int index, LevelTypes type, string levelID)
    {
        m_index = index;
        m_type = type;
        m_levelID = levelID;
    }
}
