/// <summary>
/// Level bounds shared by the game rules.
/// </summary>
public class GlobalDefine {

	/// <summary>
	/// Levels 0 to 8 are the tutorial; level 8 is its last step.
	/// </summary>
	public const int nTutorialEndLevel = 9;

	/// <summary>
	/// The highest level: the last mode's cap lets level 14 reach 15.
	/// </summary>
	public const int nMaxLevel = 15;
}
