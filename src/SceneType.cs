/// <summary>
/// Each name is the scene's file name. MenuScene comes first, so a fresh SBSceneManager is in it.
/// </summary>
public enum SceneType
{
	MenuScene,
	GameScene,
	MakeSwordScene
}
