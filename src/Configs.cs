/// <summary>
/// Compile-time gameplay settings: the three scene names, the target frame rate, gravity, Fever
/// speeds and duration, the Lucas speeds and drag, level heights and offsets, and energy limits and
/// recovery times.
/// </summary>
public class Configs
{
	public const string SceneName_Loading = "LoadingScene";
	public const string SceneName_UI = "OutsideScene";
	public const string SceneName_Game = "MainGame";

	public const int AppFrameRate = 60;
	public const int Grivaty = 500;
	public const int FeverSpeedEnter = 100;
	public const int FeverSpeedExit = 1000;

	public const int LucasDieHeight = 300;
	public const int LucasJumpSpeed = 400;
	public const int LucasFlySpeed = 200;
	public const int LucasHorSpeed = 200;
	public const int LucasVirSpeed = 500;
	public const int LucasWalkSpeed = 50;
	public const int LucasRunSpeed = 100;
	public const float LucasDrag = 3.0f;
	public const int SpringAtteX = 200;
	public const int LevelOffset = 96;
	public const int FeverOffset = 192;
	public const int LevelHeight = 384;
	public const int PosCheckHeight = 48;
	public const int DelHeight = 172;
	public const int EnergyMax = 5;
	public const int EnergyPerTime = 1;
	/// <summary>
	/// These products evaluate to 600, and to 7200 for SendEnergyRecoverTime.
	/// </summary>
	public const int EnergyRecoverTime = 10 * 60;
	public const int SendEnergyRecoverTime = 2 * 60 * 60;
	
	
	public const int FeverTime = 15;
}
