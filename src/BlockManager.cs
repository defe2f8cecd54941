/*
 * Builds and manages the board of coloured, shaped blocks for one stage: Start resets score and
 * state, runs a three-second countdown, then runs ArrangeBlock, which generates block specs in
 * CreateGameBlocks, shuffles them and instantiates one tweened prefab per spec in a grid. After
 * layout, arBlockData caches every BlockData under the panel, and the hint, bomb-count and
 * can-continue checks all read it. LastClickBlockColor and LastClickblockShape are shared with the
 * code that handles touches; the sentinel value last means nothing has been clicked yet. Reset
 * marks the stage failed and drops the cache, and DeleteBlocks clears the spawned objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class BlockManager : MonoBehaviour {

	/// <summary>
	/// Cleared by Start and set to true by Reset.
	/// </summary>
	public bool			bStageFailed;
	public int			nLastTouchBlock;
	
	/// <summary>
	/// Colour and shape of the last cleared block, set elsewhere. BlockColor.last and
	/// BlockShape.last mean no block has been clicked yet; the hint and AvailableClear checks
	/// compare against them.
	/// </summary>
	public BlockColor	LastClickBlockColor;
	public BlockShape	LastClickblockShape;
	
	/// <summary>
	/// Recomputed for every block in ArrangeBlock as the left edge and top of the grid in UIRoot
	/// units.
	/// </summary>
	public float		fStartXPoint;	
	public float		fStartYPoint;
	public int			nBlockSize;		// 고정상수 
	
	/// <summary>
	/// Number of blocks placed by the last ArrangeBlock call.
	/// </summary>
	public int			nTotalBlock;	
	/// <summary>
	/// Filled by CountBomb, not kept in sync on its own.
	/// </summary>
	public int			nBombBlock;		

	private GameObject			goBlockPanel;	// BLOCK Panel
	private GameSystem			_GameSystem;

	/// <summary>
	/// Latch for the hint colouring: while true, ShowClickableBlocks and WrongBlockMark do nothing
	/// and ResetHint repaints the board white.
	/// </summary>
	private bool				bHintShow;
	
	/// <summary>
	/// Cache of every BlockData under the block panel, filled at the end of ArrangeBlock. The hint,
	/// CountBomb and AvailableClear methods need ArrangeBlock to have run first.
	/// </summary>
	private BlockData[]			arBlockData;
	
	private void Awake()
	{
		_GameSystem = gameObject.GetComponent<GameSystem>();
		
		goBlockPanel = GameObject.Find("PanelBlock");
	}
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the board is only built after the
	/// countdown coroutine finishes. The state reset must come first, because ArrangeBlock and the
	/// touch handling read these values.
	/// </summary>
	public IEnumerator Start()
	{
		nTotalBlock = 0;
		nBombBlock = 0;
		if(_GameSystem._bestRecordWindow.gameObject.activeInHierarchy)
		{
			_GameSystem._bestRecordWindow.gameObject.SetActive(false);
			_GameSystem._bestRecordWindow.goBlackBackground.SetActive(false);
		}
		
		bHintShow = false;
		
		bStageFailed = false;
		_GameSystem.bFinishCountdown = false;
		
		nLastTouchBlock	= 0;
		_GameSystem.lScore.text = "0";
		_GameSystem.nScore = 0;
		_GameSystem.nMultiplier = 1;
		
		_GameSystem.ResetTouchTime();
		
		// Sentinel for no click yet: ShowClickableBlocks then leaves every block white, and
		// AvailableClear returns false, since generated colours and shapes are kept below last.
		LastClickBlockColor = BlockColor.last;
		LastClickblockShape = BlockShape.last;
		
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			TutorialManager.GetInstance.Show(null, "곧 게임이 시작된다냥~");
		}
		else
		{
			TutorialManager.GetInstance.Show(null, "Ready to play");
		}
		
		AdsManager.GetInstance.LoadInterstitial();
		
		yield return StartCoroutine(_GameSystem.StartCountdown (3));
		
		// Level, blocks per line and difficulty come from the saved user info; ArrangeBlock may
		// override them for early levels.
		yield return StartCoroutine(ArrangeBlock(UserInfoManager.GetInstance.MyRecord.Level, UserInfoManager.GetInstance.nBlocksPerLine, UserInfoManager.GetInstance.difficulty));
		AdsManager.GetInstance.HideBanner();
	}
	
	private void Update()
	{
	}
	
	/// <summary>
	/// Destroys every spawned block but keeps the Blocks container, which ArrangeBlock reuses.
	/// Unity's Destroy is deferred to the end of the frame, so childCount and the child indices
	/// stay stable while the loop runs.
	/// </summary>
	public void DeleteBlocks()
	{
		if(GameObject.Find("Blocks") == null)
			return;
		
		
		int nSize = GameObject.Find ("Blocks").transform.childCount;
		for(int i = 0;i<nSize;i++)
		{
			Destroy ( GameObject.Find ("Blocks").transform.GetChild (i).gameObject);
		}
	}
	
	public  void Reset()
	{
		// Setting bHintShow here stops WrongBlockMark and ShowClickableBlocks from recolouring
		// blocks after the stage ends.
		bStageFailed = true;
		bHintShow = true;
		nLastTouchBlock	= 0;
		
		arBlockData = null;
	}
	
	/// <summary>
	/// Flashes a block red and shakes it, but only while the hint is not on screen, so a shown
	/// hint's gray and white colouring is not disturbed.
	/// </summary>
	public void WrongBlockMark (BlockData _BlockData)
	{
		if ( !bHintShow ) 
		{
			_BlockData._uisprite.color = Color.red;
			_BlockData._ShakeBlock.DoShake();			
		}
	}

	/// <summary>
	/// Paints each unclicked block gray when it cannot be touched next and white otherwise. It is
	/// gray once a block has been clicked and it matches neither the last colour nor the last
	/// shape, or when it is a bomb. Example: after clearing a red diamond, a blue star goes gray,
	/// while a blue diamond stays white.
	/// </summary>
	public void ShowClickableBlocks ()
	{
		
		if(!bHintShow)
		{
			foreach(BlockData blockData in arBlockData)
			{
				if(!blockData.bClicked)
				{
					if((blockData.thisColor != LastClickBlockColor && blockData.thisShape != LastClickblockShape && LastClickBlockColor != BlockColor.last) || (blockData.bBomb && LastClickBlockColor != BlockColor.last))
					{
						blockData._uisprite.color = Color.gray;
					}
					else
					{
						blockData._uisprite.color = Color.white;
					}
				}
			}
			// Latches the hint so repeated calls do nothing until ResetHint runs.
			bHintShow = true;
		}
	}
	
	/// <summary>
	/// Undoes ShowClickableBlocks by whitening every unclicked block; clicked blocks keep whatever
	/// look they already have.
	/// </summary>
	public void ResetHint()
	{
	
		if ( bHintShow ) 
		{
			foreach ( BlockData arData in arBlockData )
			{
				if(!arData.bClicked)
					arData._uisprite.color = Color.white;	
			}
			
			bHintShow = false;
		}
	}
	
	/// <summary>
	/// Generates block specs for the difficulty, places one prefab per spec row by row, animates
	/// each into place, then caches the BlockData list and starts the timer. Only easy and normal
	/// fill lGameBlock, with 4 colours and 5 shapes or 5 colours and 6 shapes once the tutorial is
	/// over.
	/// </summary>
	public IEnumerator  ArrangeBlock (int nLevel, int nBlocksInLine, Difficulty difficulty)
	{
		// Below saved level 10 the grid is forced to 6 per line on easy, whatever was passed in.
		if(UserInfoManager.GetInstance.MyRecord.Level < 10)
		{
			nBlocksInLine = 6;
			difficulty = Difficulty.easy;
		}
		
		List<block> lGameBlock = new List<block>();

		if ( difficulty == Difficulty.easy)
		{
			// Writes the chosen difficulty back to the shared user info, so the forced easy
			// setting for early levels is what gets stored.
			UserInfoManager.GetInstance.difficulty = difficulty;
			
			lGameBlock = CreateGameBlocks(nLevel,nBlocksInLine*nBlocksInLine, 4, 5);
		}
		else if ( difficulty == Difficulty.normal )
		{	
			UserInfoManager.GetInstance.difficulty = difficulty;
			
			lGameBlock = CreateGameBlocks(nLevel,nBlocksInLine*nBlocksInLine, 5, 6);
		}
		else if ( difficulty == Difficulty.hard)
		{	
			UserInfoManager.GetInstance.difficulty = difficulty;
		}

		TimerManager _TimeManager = GetComponent<TimerManager>();
		
		// Creates the container once; later stages reuse it after DeleteBlocks empties it.
		if(GameObject.Find("Blocks") == null)
		{
			GameObject GoBlocksParent = (GameObject)Instantiate(Resources.Load("Prefab/Blocks"));
			GoBlocksParent.name = "Blocks";
			GoBlocksParent.transform.parent = goBlockPanel.transform;
			GoBlocksParent.transform.localScale = Vector3.one;
			GoBlocksParent.transform.position = Vector3.zero;
		}
	
		nTotalBlock = lGameBlock.Count;
	
		UIPanel _uiPanel = goBlockPanel.GetComponent<UIPanel>();
		UIRoot	_uiRoot = goBlockPanel.transform.parent.parent.GetComponent<UIRoot>();
	
		for ( int i = 0; i < lGameBlock.Count; i ++ ) 
		{	
			Vector3	vTargetPosition = Vector3.one;		
			GameObject GoBlock = (GameObject)Instantiate(Resources.Load("Prefab/Block"));
			BlockData _blockData = GoBlock.GetComponent<BlockData>();
			TweenPosition _tweenPosition = GoBlock.GetComponent<TweenPosition>();
			
			GoBlock.transform.parent = goBlockPanel.transform.FindChild("Blocks");
			GoBlock.name = "Block"+i;
		
			// Scales the prefab so one block fills one grid cell. Example: manualWidth 720, 6 per
			// line and nBlockSize 120 give 720 / 6 = 120, then 120 / 120 = a scale of 1.
			float fSizeRatio = _uiRoot.manualWidth / nBlocksInLine;
			fSizeRatio /= nBlockSize;
		
			GoBlock.transform.localScale = new Vector3(fSizeRatio,fSizeRatio,1);
			
			BoxCollider _boxCollider = GoBlock.GetComponent<BoxCollider>();
			// The collider is scaled as well so the touch area matches the drawn size.
			_boxCollider.size = _boxCollider.size * fSizeRatio;
			
			// Fills the grid row by row: with 6 per line, index 7 is row 1, column 1.
			int y = i / nBlocksInLine;
			int x = i % nBlocksInLine;
			
			fStartXPoint = -1* (_uiRoot.manualWidth/2);
			// The grid's top edge sits one grid height above the bottom of the screen, so the
			// board is anchored to the bottom. Example: height 1280 and a 720-wide, 6 by 6 grid
			// give -640 + 1 * 120 * 6 = 80.
			fStartYPoint = -1*(_uiRoot.manualHeight/2)+GoBlock.transform.localScale.y*nBlockSize*nBlocksInLine;
			
			vTargetPosition = new Vector3 ( (x) * (_uiRoot.manualWidth/nBlocksInLine) , 
				(-y) * (_uiRoot.manualWidth/nBlocksInLine) , 0 ); //블록이 위치하게될 자리 
			// Adds the top-left origin, z of -1 and half a block so the block's centre lands in
			// its cell. Continuing the example, index 7 gives (120, -120, 0) + (-360, 80, -1) +
			// (60, -60, 0) = (-180, -100, -1).
			vTargetPosition = vTargetPosition + new Vector3(fStartXPoint, fStartYPoint , -1) + new Vector3(0.5f*nBlockSize, -0.5f*nBlockSize, 0 )* GoBlock.transform.localScale.x; // 블록사이즈에 따른 offset
		
			// Each block drops in from one block height above its cell, and the 0.04 s per index
			// delay staggers the blocks into a cascade.
			_tweenPosition.from = vTargetPosition + new Vector3(0, GoBlock.transform.localScale.y*nBlockSize,0);
			_tweenPosition.to = vTargetPosition;
			_tweenPosition.delay = i*0.04f;
			_tweenPosition.enabled = true;
			_tweenPosition.PlayForward();
		
			SetTexture(_blockData,lGameBlock[i].eColor, lGameBlock[i].eShape);
			SetBomb(_blockData,lGameBlock[i].bBomb);
		}

		ShowTutorial();
		
		lGameBlock.Clear();
		
		// Taken after all blocks are instantiated, so the cache holds every new block.
		arBlockData = goBlockPanel.GetComponentsInChildren<BlockData>();
		
		_TimeManager.ResetTimer();
		_TimeManager.bTimerStart = true;
		_TimeManager.TurnOffBlinking();
		yield return true;
	}
	
	/** Tutorial */
	private void ShowTutorial()
	{
		// Levels 0 to 3 anchor the message to Block0, which after the shuffle is a random one of
		// the generated blocks. Levels 4 to 8 show a message with no anchor, and any other level
		// hides the tutorial. The text language follows the device's system language.
		if(UserInfoManager.GetInstance.MyRecord.Level == 0)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "빨간색 다이아몬드 블록이 있습니다. \n 블록을 터치하면 터집니다. \n 터트린 블록의 색깔은 '빨강' \n 모양은 '다이아몬드'였다는 것을 기억하세요");
			else
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "There are red diamond blocks. \n Touch the block \n to clear. \n Remember color is 'RED' \n And shape is 'DIAMOND'");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 1)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "같은 모양의 다이아몬드 블록이 2개 있습니다. \n 모양이 같으면 연속해서 터트릴 수 있습니다.\n첫번째 다이아몬드 블록을 터트리세요");
			else
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "There are 2 diamond blocks \n You can clear same-shaped blocks \n Touch a diamond block");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 2)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "이번엔 모두 초록색인 블록이 3개 있습니다. \n블록 모양이 달라도 색깔이 같으면 연속해서 터트릴 수 있어요\n첫번째 블록을 터트리세요");
			else
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "You got 3 green color blocks. \n You can clear differently shaped blocks when they are in same color. \n Touch a block to clear");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 3)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "초록색 블록 3개와 빨간색 블록 2개가 섞여 있습니다. \n같은 색깔의 블록을 터트릴 수 있다는 점과 \n같은 모양의 블록을 터트릴 수 있다는 점을 기억하세요");
			else
				TutorialManager.GetInstance.Show(GameObject.Find("Block0"), "You get 3 green blocks and 2 red blocks. \n Remember you can touch same color blocks \n Or same shaped blocks");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 4)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(null, "너무 어렵지 않게 블록을 6개만 드렸습니다. \n모두 없애보세요\n\n 기억하세요, 모양이 같거나 색깔이 같으면 터트릴 수 있습니다.");
			else
				TutorialManager.GetInstance.Show(null, "You got 6 blocks for fun. \n Why don't you clear all them? \n Remember You can touch blocks in same shape or color");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 5)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(null, "비슷한 난이도입니다. 한번 더 모두 없애보세요\n\n 기억하세요, 모양이 같거나 색깔이 같으면 터트릴 수 있습니다.");
			else
				TutorialManager.GetInstance.Show(null, "Another level for fun. \n Remember You can touch blocks in same shape or color");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 6)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(null, "이번엔 조금 더 어렵습니다.\n블록을 모두 없애보세요\n\n 기억하세요, 모양이 같거나 색깔이 같으면 터트릴 수 있습니다.");
			else
				TutorialManager.GetInstance.Show(null, "Let's get a little bit harder level. \n Remember You can touch blocks in same shape or color");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 7)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(null, "비슷한 난이도입니다. 한번 더 모두 없애보세요\n\n 기억하세요, 모양이 같거나 색깔이 같으면 터트릴 수 있습니다.");
			else
				TutorialManager.GetInstance.Show(null, "Try one more time. \n Remember You can touch blocks in same shape or color");
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 8)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				TutorialManager.GetInstance.Show(null, "조금 더 어려운 난이도입니다.\n\n 기억하세요, 모양이 같거나 색깔이 같으면 터트릴 수 있습니다.");
			else
				TutorialManager.GetInstance.Show(null, "As the last step of tutorial, please clear all blocks\n\n Remember same COLOR or same SHAPE");
		}else
		{
			TutorialManager.GetInstance.Hide();
		}	
	}
	
	/** BOMB 세기*/
	public int CountBomb()
	{
		// Counts bombs among all cached blocks, clicked ones included, storing the total in
		// nBombBlock as well as returning it.
		nBombBlock = 0;
		foreach(BlockData blockData in arBlockData)
		{
			if(blockData.bBomb)
			{
				nBombBlock ++;
				Debug.Log(nBombBlock);
			}
		}
		
		return nBombBlock;
	}
	
	/** LAST 클릭한 색, 모양 기준 Block이 남아있는 지 확인*/
	public bool AvailableClear()
	{
		// Returns true as soon as any unclicked, non-bomb block shares the last clicked colour or
		// shape, meaning play can continue. Before any click the sentinels match no block, so it
		// returns false.
		foreach(BlockData blockData in arBlockData)
		{
			if(blockData.thisColor == LastClickBlockColor && !blockData.bClicked && !blockData.bBomb)
			{
				return true;
			
			}
			else if(blockData.thisShape == LastClickblockShape && !blockData.bClicked && !blockData.bBomb)
			{
				return true;	
			}
		}
		return false;
	}
	
	// Set Images depend on Color and Shape
	private void SetTexture(BlockData _blockData,BlockColor color, BlockShape shape)
	{	
		// Stores the colour and shape on the block, then picks a sprite name from a fixed
		// colour-by-shape table. An unknown colour only logs errors, and an unknown shape under a
		// known colour leaves the sprite as the prefab had it.
		_blockData.thisColor = color;
		_blockData.thisShape = shape;
		
		if ( color == BlockColor.blue)
		{
			if ( shape == BlockShape.cicle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_1_5";
			}
			else if ( shape == BlockShape.diamond)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_3_5";
			}
			else if ( shape == BlockShape.plus)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_4_5";
			}
			else if ( shape == BlockShape.rectangle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_2_5";
			}
			else if ( shape == BlockShape.star4)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_5_5";
			}
			else if ( shape == BlockShape.star8)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_6_5";
			}
		}
		else if ( color == BlockColor.green)
		{
			if ( shape == BlockShape.cicle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_1_3";
			}
			else if ( shape == BlockShape.diamond)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_3_3";
			}
			else if ( shape == BlockShape.plus)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_4_3";
			}
			else if ( shape == BlockShape.rectangle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_2_3";
			}
			else if ( shape == BlockShape.star4)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_5_3";
			}
			else if ( shape == BlockShape.star8)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_6_3";
			}
		}
		else if ( color == BlockColor.orange)
		{
			if ( shape == BlockShape.cicle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_1_2";
			}
			else if ( shape == BlockShape.diamond)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_3_2";
			}
			else if ( shape == BlockShape.plus)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_4_2";
			}
			else if ( shape == BlockShape.rectangle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_2_2";
			}
			else if ( shape == BlockShape.star4)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_5_2";
			}
			else if ( shape == BlockShape.star8)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_6_2";
			}
		}
		else if ( color == BlockColor.purple)
		{
			if ( shape == BlockShape.cicle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_1_4";
			}
			else if ( shape == BlockShape.diamond)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_3_4";
			}
			else if ( shape == BlockShape.plus)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_4_4";
			}
			else if ( shape == BlockShape.rectangle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_2_4";
			}
			else if ( shape == BlockShape.star4)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_5_4";
			}
			else if ( shape == BlockShape.star8)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_6_4";
			}
		}
		else if ( color == BlockColor.red)
		{
			if ( shape == BlockShape.cicle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_1_1";
			}
			else if ( shape == BlockShape.diamond)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_3_1";
			}
			else if ( shape == BlockShape.plus)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_4_1";
			}
			else if ( shape == BlockShape.rectangle)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_2_1";
			}
			else if ( shape == BlockShape.star4)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_5_1";
			}
			else if ( shape == BlockShape.star8)
			{
				_blockData.gameObject.GetComponentInChildren<UISprite>().spriteName = "Block_6_1";
			}
		}
		else
		{
			Debug.LogError("SetTextureError");
			Debug.Log(shape.ToString());
			Debug.Log(color.ToString());
		}
	}
	
	private void SetBomb(BlockData _blockData,bool bBomb)
	{
		// The bomb overlay sprite is shown or hidden to match the flag on every call, so a reused
		// block never keeps an old overlay.
		_blockData.bBomb = bBomb;
		
		if ( _blockData.bBomb )
		{	
			_blockData._BombSprite.enabled = true;
		}
		else
		{
			_blockData._BombSprite.enabled = false;
		}
	}
	
	/// <summary>
	/// Produces the block specs for one stage. Levels 0 to 3 return fixed tutorial sets with no
	/// bomb rolls. Other levels generate nBlocks specs in a chain where each block shares colour or
	/// shape with the one before it, then shuffle them.
	/// </summary>
	private List<block> CreateGameBlocks(int nLevel, int nBlockCount, int nColorVary, int nShapeVary)
	{
		// The level table is indexed directly, so levels above 10 reuse the level-10 entry.
		if(nLevel > 10)
			nLevel = 10;
		
		bool	bCreateChange	= true;
		int 	nBlocks;	
		int 	nVaryColors;
		int 	nVaryShapes;
		List<block> lBlock = new List<block>();
		
		nBlocks = UserInfoManager.GetInstance.listLevelData[nLevel].nBlocks;
		nVaryColors = UserInfoManager.GetInstance.listLevelData[nLevel].nColor;
		nVaryShapes = UserInfoManager.GetInstance.listLevelData[nLevel].nShape;
		
		// After the tutorial, a full grid larger than the table's count wins, and the difficulty's
		// colour and shape variety replaces the table's values.
		if(nBlockCount > nBlocks && UserInfoManager.GetInstance.MyRecord.Level >= GlobalDefine.nTutorialEndLevel)
		{
			nBlocks = nBlockCount;
		}
		if(UserInfoManager.GetInstance.MyRecord.Level >= GlobalDefine.nTutorialEndLevel)
		{
			nVaryShapes = nShapeVary;
			nVaryColors = nColorVary;
		}
		
		// Keeps random indices below the sentinel value last, so no generated block uses the
		// no-click marker.
		if(nVaryColors > (int)BlockColor.last)
			nVaryColors = (int)BlockColor.last;
		if(nVaryShapes > (int)BlockShape.last)
			nVaryShapes = (int)BlockShape.last;
		
		// The second generator is seeded from the first, as two created back to back may share a
		// time-based seed and bomb rolls would then follow colour and shape rolls.
		System.Random rColor = new System.Random();
		System.Random rSecondary = new System.Random(rColor.Next());
		int			 color;
		int 		 shape;
		double		 dBombRoll;
		
		if(UserInfoManager.GetInstance.MyRecord.Level == 0)
		{
			block _block1 = new block();
			_block1.eColor = BlockColor.red;
			_block1.eShape = BlockShape.diamond;
			block _block2 = new block();
			_block2.eColor = BlockColor.red;
			_block2.eShape = BlockShape.diamond;
			
			lBlock.Add(_block1);
			lBlock.Add(_block2);
			
			return lBlock;
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 1)
		{
			block _block1 = new block();
			_block1.eColor = BlockColor.red;
			_block1.eShape = BlockShape.diamond;
			block _block2 = new block();
			_block2.eColor = BlockColor.blue;
			_block2.eShape = BlockShape.diamond;
			
			lBlock.Add(_block1);
			lBlock.Add(_block2);
			
			return lBlock;
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 2)
		{
			block _block1 = new block();
			_block1.eColor = BlockColor.green;
			_block1.eShape = BlockShape.diamond;
			block _block2 = new block();
			_block2.eColor = BlockColor.green;
			_block2.eShape = BlockShape.star8;
			block _block3 = new block();
			_block3.eColor = BlockColor.green;
			_block3.eShape = BlockShape.cicle;
			
			lBlock.Add(_block1);
			lBlock.Add(_block2);
			lBlock.Add(_block3);
			
			return lBlock;
		}else if(UserInfoManager.GetInstance.MyRecord.Level == 3)
		{
			block _block1 = new block();
			_block1.eColor = BlockColor.green;
			_block1.eShape = BlockShape.diamond;
			block _block2 = new block();
			_block2.eColor = BlockColor.green;
			_block2.eShape = BlockShape.star8;
			block _block3 = new block();
			_block3.eColor = BlockColor.green;
			_block3.eShape = BlockShape.cicle;
			block _block4 = new block();
			_block4.eColor = BlockColor.red;
			_block4.eShape = BlockShape.cicle;
			block _block5 = new block();
			_block5.eColor = BlockColor.red;
			_block5.eShape = BlockShape.diamond;
			
			lBlock.Add(_block1);
			lBlock.Add(_block2);
			lBlock.Add(_block3);
			lBlock.Add(_block4);
			lBlock.Add(_block5);
			
			return lBlock;
		}
		
		
		
		for ( int i = 0; i < nBlocks; i ++ )
		{
			block thisBlock = new block();
			
			// With bombs enabled, each block independently becomes a bomb with probability
			// fBombRatio; the roll comes from rSecondary.
			if ( UserInfoManager.GetInstance.bBomb )
			{
				dBombRoll = rSecondary.NextDouble();
				
				if(dBombRoll < UserInfoManager.GetInstance.fBombRatio)
				{
					thisBlock.bBomb = true;
				}else
				{
					thisBlock.bBomb = false;
				}
			}
			
			// Steps alternate between keeping the colour and keeping the shape of the previous
			// block. Example: red diamond, then red with a random shape such as star4, then star4
			// with a random colour such as blue. Every consecutive pair shares a trait, so a full
			// clearing order always exists, ignoring bombs.
			if ( i == 0 ) 
			{
				color = rColor.Next(0, nVaryColors);  
				shape = rColor.Next(0, nVaryShapes);  
			} 
			else if ( bCreateChange ) 
			{	color = (int)lBlock[i-1].eColor;
				shape = rColor.Next(0,nVaryShapes);
				bCreateChange = false;
			} 
			else 
			{	color = rColor.Next(0,nVaryColors);
				shape = (int)lBlock[i-1].eShape;
				bCreateChange = true;
			}
			
			thisBlock.eColor = (BlockColor)color;
			thisBlock.eShape = (BlockShape)shape;

			
			lBlock.Add(thisBlock);
		}
		
		// The shuffle hides the chain order on the board.
		return ShuffleBlocks(lBlock);
	}
	
	/// <summary>
	/// Moves a randomly chosen remaining item into the result until the input is empty. Each
	/// permutation is equally likely, and the caller's list is left empty.
	/// </summary>
	private List<block> ShuffleBlocks ( List<block> lBlock)
	{
		List<block> _listArranged = new List<block>();
		System.Random r = new System.Random();
	
		while ( lBlock.Count > 0 )		
		{	
			int 	nSize = lBlock.Count;
			int 	nRandSelect;
			
			nRandSelect = r.Next(nSize);
			
			_listArranged.Add(lBlock[nRandSelect]);
			lBlock.RemoveAt(nRandSelect);
		}
		
		return _listArranged;
	}
}
