/*
 * Ids of the language table's text rows (CommonTools.LanguageEnumToContentString).
 */

/// <summary>
/// 文案ID
/// </summary>
public enum LanguageType
{
    AchiCompleteGetDiamond_Num = 1001,
    AchiComplete_Name = 1002,
    AskEnergyFromFrd_Name = 1003,
    BuyItemNeed_Level = 1004,
    BuyItemNeedsLevel_LevelNum = 1005,
    GameRestartContent = 1006,
    LoginErrorContent = 1007,
    NetOutTimeErrorContent = 1008,
    NotEnoughCoinContent = 1009,
    NotEnoughEnergyContent = 1010,
    SendEnergyFailed = 1011,
    SendEnergySucess = 1012,
    TaskUseOut = 1013,
    UseAvatarSucess = 1014,
}
