/*
 * Runs a rock-paper-scissors round: the player clicks one of three move buttons, the computer
 * picks a random move, and both hands pump three times before switching to the chosen hands.
 * iGameState gates the flow: only STATE_CHOSE_MOVE draws the buttons and accepts clicks, and a
 * click moves it to STATE_DOING_PLAY. Each side's hand is four sprites stacked at one spot (fist,
 * rock, paper, scissors), shown or hidden only by fade level. Draw updates all eight sprites on
 * each call so their queued moves and fades advance.
 */
using System;
using UnityEngine;

public class RockPaperScissors : Base2DGame
{
	protected const int STATE_CHOSE_MOVE = 0;
	protected const int STATE_DOING_PLAY = 1;
	protected const int STATE_SHOW_RESULT = 2;
	
	protected int iGameState;
	
	/// <summary>
	/// Move values 1 to 3 index the hand sprite arrays directly: 1 rock, 2 paper, 3 scissors, with
	/// 0 the fist.
	/// </summary>
	protected int iPlayerMove;
	protected int iComputerMove;
	
	protected PhantomTexture m_pBackgroundTexture;
	
	public Texture2D gfxGameBackground;
	public Texture2D gfxChoseMoveButtons;
	public Texture2D gfxPlayerFist;
	public Texture2D gfxPlayerRock;
	public Texture2D gfxPlayerPaper;
	public Texture2D gfxPlayerScissors;
	public Texture2D gfxComputerFist;
	public Texture2D gfxComputerRock;
	public Texture2D gfxComputerPaper;
	public Texture2D gfxComputerScissors;
	public Texture2D gfxResults;
	
	/// <summary>
	/// Screen rects of the three move buttons, set by InitCoords; Draw and HandleInput both
	/// hit-test against them.
	/// </summary>
	protected PhantomRect[] rMoveButton = new PhantomRect[3];
	protected PhantomTexture[] m_pPlayerHandTexture = new PhantomTexture[4];
	protected PhantomSprite[] m_pPlayerHandSprite = new PhantomSprite[4];
	
	protected PhantomTexture[] m_pComputerHandTexture = new PhantomTexture[4];
	protected PhantomSprite[] m_pComputerHandSprite = new PhantomSprite[4];
	
	/// <summary>
	/// Indexed [button, state]: state 0 is the normal art, and 1 the hover art drawn over it.
	/// </summary>
	protected PhantomTexture[,] m_pMoveButtonTexture = new PhantomTexture[3,2];
	
	public RockPaperScissors() {}
	
	public override void Init()
	{
		InitGameVariables();
		InitCoords();
		InitGraphics();
		InitSounds();
	}
	
	public override void InitGameVariables()
	{
		base.InitGameVariables();
		
		iGameState = STATE_CHOSE_MOVE;
	}
	
	public void InitCoords()
	{
		// Centres 0.2 apart with a height of 0.1778 keep the buttons from overlapping, so a click
		// can match only one.
		rMoveButton[0] = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.3f, 0.1f, 0.17777778f);
		rMoveButton[1] = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.5f, 0.1f, 0.17777778f);
		rMoveButton[2] = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.7f, 0.1f, 0.17777778f);
	}
	
	public override void InitGraphics()
	{
		base.InitGraphics();
		
		m_pBackgroundTexture = new PhantomTexture(gfxGameBackground, 0.8f, 1.06666667f);
		
		m_pPlayerHandTexture[0] = new PhantomTexture(gfxPlayerFist, 0.2f, 0.17777778f);
		m_pPlayerHandTexture[1] = new PhantomTexture(gfxPlayerRock, 0.2f, 0.17777778f);
		m_pPlayerHandTexture[2] = new PhantomTexture(gfxPlayerPaper, 0.2f, 0.17777778f);
		m_pPlayerHandTexture[3] = new PhantomTexture(gfxPlayerScissors, 0.2f, 0.17777778f);
		
		m_pComputerHandTexture[0] = new PhantomTexture(gfxComputerFist, 0.2f, 0.17777778f);
		m_pComputerHandTexture[1] = new PhantomTexture(gfxComputerRock, 0.2f, 0.17777778f);
		m_pComputerHandTexture[2] = new PhantomTexture(gfxComputerPaper, 0.2f, 0.17777778f);
		m_pComputerHandTexture[3] = new PhantomTexture(gfxComputerScissors, 0.2f, 0.17777778f);
		
		
		
		
		for(int i = 0; i < 4; ++i)
		{
			m_pPlayerHandSprite[i] = new PhantomSprite(m_pPlayerHandTexture[i]);
			m_pComputerHandSprite[i] = new PhantomSprite(m_pComputerHandTexture[i]);
			
			m_pPlayerHandSprite[i].SetMidPosition(0.3f, 0.5f);
			m_pComputerHandSprite[i].SetMidPosition(0.7f, 0.5f);
			
			// All hands start hidden except the fists made visible below; the chosen hands are
			// revealed later by fade.
			m_pPlayerHandSprite[i].SetFadeLevel(0f);
			m_pComputerHandSprite[i].SetFadeLevel(0f);
		}
		
		m_pPlayerHandSprite[0].SetFadeLevel(1f);
		m_pComputerHandSprite[0].SetFadeLevel(1f);
		
		
		// The atlas holds one column per button, 0.25 wide, with normal art in the first half of
		// the height and hover art in the second; button i is read from u = 0.25·i.
		m_pMoveButtonTexture[0,0] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0f,0f,0.25f,0.5f));
		m_pMoveButtonTexture[0,1] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0f,0.5f,0.25f,0.5f));
		m_pMoveButtonTexture[1,0] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0.25f,0f,0.25f,0.5f));
		m_pMoveButtonTexture[1,1] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0.25f,0.5f,0.25f,0.5f));
		m_pMoveButtonTexture[2,0] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0.5f,0f,0.25f,0.5f));
		m_pMoveButtonTexture[2,1] = new PhantomTexture(gfxChoseMoveButtons, 0.1f, 0.17777778f, new PhantomRect(0.5f,0.5f,0.25f,0.5f));
	}
	
	public override void InitSounds()
	{
		base.InitSounds();
	}
	
	public override void UpdateGame()
	{
		Draw();
	}
	
	public override void Draw()
	{
		m_pBackgroundTexture.DrawMid(0.5f, 0.5f, null);
		
		//player and computer hands
		for(int i = 0; i < 4; ++i)
		{
			m_pPlayerHandSprite[i].Update();
			m_pComputerHandSprite[i].Update();
			
			m_pPlayerHandSprite[i].Draw();
			m_pComputerHandSprite[i].Draw();
		}
		
		
		if(iGameState == STATE_CHOSE_MOVE)
		{
			for(int i = 0; i < 3; ++i)
			{
				// Hover art is drawn on top of the normal button rather than instead of it.
				m_pMoveButtonTexture[i,0].DrawMid(rMoveButton[i].Center(), null);
				
				if(rMoveButton[i].Contains(PhantomUtil.GetCurrentMouseCoord()))
				{
					m_pMoveButtonTexture[i,1].DrawMid(rMoveButton[i].Center(), null);
				}
			}
		}
		
	}
	
	public override void HandleInput()
	{
		base.HandleInput();
		
		PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
		
		if(iGameState == STATE_CHOSE_MOVE)
		{
			for(int i = 0; i < 3; ++i)
			{
				// GetMouseButtonUp is true only in the frame the button is released, so one click
				// makes one choice.
				if(rMoveButton[i].Contains(mousePos) && Input.GetMouseButtonUp(0))
				{
					// Button 0 gives 1, button 1 gives 2 and button 2 gives 3, matching the hand
					// sprite indices.
					iPlayerMove = i + 1;
					// Range with int bounds excludes the upper one, so the computer picks 1, 2 or
					// 3 with equal chance.
					iComputerMove = UnityEngine.Random.Range(1, 4);
					
					iGameState = STATE_DOING_PLAY;
					
					//queue up the animations
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS(),
					                                 new PhantomPoint(0.3f, 0.5f), new PhantomPoint(0.3f, 0.2f), 500f);
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 500f,
					                                 new PhantomPoint(0.3f, 0.2f), new PhantomPoint(0.3f, 0.5f), 500f);
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000f,
					                                 new PhantomPoint(0.3f, 0.5f), new PhantomPoint(0.3f, 0.2f), 500f);
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1500f,
					                                 new PhantomPoint(0.3f, 0.2f), new PhantomPoint(0.3f, 0.5f), 500f);
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 2000f,
					                                 new PhantomPoint(0.3f, 0.5f), new PhantomPoint(0.3f, 0.2f), 500f);
					m_pPlayerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 2500f,
					                                 new PhantomPoint(0.3f, 0.2f), new PhantomPoint(0.3f, 0.5f), 500f);
					                                 
					// The computer hand runs the same schedule at x 0.7, in step with the
					// player's.
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS(),
					                                 new PhantomPoint(0.7f, 0.5f), new PhantomPoint(0.7f, 0.2f), 500f);
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 500f,
					                                 new PhantomPoint(0.7f, 0.2f), new PhantomPoint(0.7f, 0.5f), 500f);
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000f,
					                                 new PhantomPoint(0.7f, 0.5f), new PhantomPoint(0.7f, 0.2f), 500f);
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1500f,
					                                 new PhantomPoint(0.7f, 0.2f), new PhantomPoint(0.7f, 0.5f), 500f);
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 2000f,
					                                 new PhantomPoint(0.7f, 0.5f), new PhantomPoint(0.7f, 0.2f), 500f);
					m_pComputerHandSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 2500f,
					                                 new PhantomPoint(0.7f, 0.2f), new PhantomPoint(0.7f, 0.5f), 500f);
					                                 
					// At 3950 ms the fist fades out over 50 ms while the chosen hand fades in, so
					// the swap finishes at 4000 ms, after the fist has settled back at y 0.5 where
					// the chosen hand already sits.
					m_pPlayerHandSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 3950f, 1f, 0f, 50f);
					m_pPlayerHandSprite[iPlayerMove].QueueFade(PhantomUtil.PhantomGetTimeMS() + 3950f, 0f, 1f, 50f);
					
					m_pComputerHandSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 3950f, 1f, 0f, 50f);
					m_pComputerHandSprite[iComputerMove].QueueFade(PhantomUtil.PhantomGetTimeMS() + 3950f, 0f, 1f, 50f);
				}
			}
		}
	}
}
