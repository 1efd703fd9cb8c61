/*
 * The level editor's enums: the editor's state (picking a level, or editing a normal level) and a
 * level's difficulty, 1 to 23, kept as that number in Config.xml.
 */

/// <summary>
/// 编辑器状态: the picker (UILoadScene) draws only in SelecttingGameLevel, the editor's start state.
/// </summary>
public enum EditStatus
{
    SelecttingGameLevel = 0,
    NormalGameLevel = 1,
}

/// <summary>
/// 关卡难度: D1 (easy, the default) to D23; the value is the number the designers type.
/// </summary>
public enum LevelDifficulty
{
    D1 = 1, D2 = 2, D3 = 3, D4 = 4, D5 = 5, D6 = 6, D7 = 7, D8 = 8, D9 = 9, D10 = 10, D11 = 11, D12 = 12,
    D13 = 13, D14 = 14, D15 = 15, D16 = 16, D17 = 17, D18 = 18, D19 = 19, D20 = 20, D21 = 21, D22 = 22, D23 = 23,
}
