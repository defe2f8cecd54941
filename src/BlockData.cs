using UnityEngine;

/// <summary>
/// One block on the board: its sprites, colour, shape, bomb flag and whether it has been cleared.
/// BlockManager fills it when the board is built.
/// </summary>
public class BlockData : MonoBehaviour {

	public UISprite		_uisprite;
	public ShakeBlock	_ShakeBlock;
	public UISprite		_BombSprite;

	public bool			bClicked;
	public BlockColor	thisColor;
	public BlockShape	thisShape;
	public bool			bBomb;

	/// <summary>
	/// Plays the touch effect. Each level of the touch streak raises the pitch by a tenth.
	/// </summary>
	public void Playsound(int nPitchLevel)
	{
		ButtonSoundManager.GetInstance.PlayEffectSound(ESoundType.Blocktouch, 1.0f + 0.1f * nPitchLevel);
	}
}
