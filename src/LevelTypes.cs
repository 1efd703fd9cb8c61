/*
 * Kinds of level a planet hands out: the friend (normal) levels and the fever-time levels.
 */
public enum LevelTypes
{
    Friend = 0,
    Fever = 1,
}
