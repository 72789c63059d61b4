/*
 * Builds an 11 by 11 board of tile sprites, each one of six weighted random types turned to a
 * random multiple of 90 degrees, and lets a click turn a tile a further 90 degrees.
 * InitGameVariables must run before InitGraphics, since MakeNewTile reads the cell positions and
 * type weights set there. The speed-tile animators are made before the board is filled because
 * speed tiles wrap them. Draw updates and draws every tile on each call, while HandleInput edits
 * the per-cell target angles the tiles turn toward.
 */
using System;
using UnityEngine;

public class ArcadeMode : Base2DGame
{
	protected const int TILE_TYPE_CROSS = 0;
	protected const int TILE_TYPE_CROSS_SPEED = 1;
	protected const int TILE_TYPE_STRAIGHT = 2;
	protected const int TILE_TYPE_STRAIGHT_SPEED = 3;
	protected const int TILE_TYPE_TURN = 4;
	protected const int TILE_TYPE_TURN_SPEED = 5;
	
	protected const int TILE_TYPE_COUNT = 6;

	protected PhantomTexture m_pGameBackground;
	
	public Texture2D GfxGameBackground;
	public Texture2D GfxTile_Cross;
	public Texture2D GfxTile_CrossSpeed;
	public Texture2D GfxTile_Straight;
	public Texture2D GfxTile_StraightSpeed;
	public Texture2D GfxTile_Turn;
	public Texture2D GfxTile_TurnSpeed;
	public Texture2D GfxTile_OreOverlay;
	public Texture2D GfxTileSpeedAnim_Cross;
    public Texture2D GfxTileSpeedAnim_Straight;
    public Texture2D GfxTileSpeedAnim_Turn;

    public Texture2D dimensionGuide800x600;
	
	protected PhantomTexture dimensionGuide800x600Texture;
	
	protected PhantomPoint[,] pTilePos = new PhantomPoint[11,11];
	
	protected PhantomTexture[] m_pCrossTile = new PhantomTexture[2];
	protected PhantomTexture[] m_pStraightTile = new PhantomTexture[2];
	protected PhantomTexture[] m_pTurnTile = new PhantomTexture[2];
	
	protected int[] m_iTypeCount = new int[TILE_TYPE_COUNT];
	/// <summary>
	/// Per-type weights; ChooseTileType lowers them permanently as types are used.
	/// </summary>
	protected int[] m_iTypeChance = new int[TILE_TYPE_COUNT];
	protected int[,] m_iTileType = new int[11,11];
	/// <summary>
	/// Target angle per cell, always 0, 90, 180 or 270 degrees.
	/// </summary>
	protected float[,] m_fTileRotation = new float[11,11];
	
	protected PhantomTileMap[] m_pSpeedTileTilemap = new PhantomTileMap[3];
	/// <summary>
	/// One animator per speed-tile kind, shared by every speed tile of that kind.
	/// </summary>
	protected AnimatingSymbol[] m_pSpeedTileAnimTilemap = new AnimatingSymbol[3];
	
	protected PhantomSprite[,] m_pGameTiles = new PhantomSprite[11,11];
	
	public ArcadeMode() {}
	
	public override void Init()
	{
		InitGameVariables();
		InitGraphics();
		InitSounds();
	}
	
	public override void InitGameVariables()
	{
		base.InitGameVariables();
		
		int i = 0;
		for(i = 0; i < TILE_TYPE_COUNT; ++i)
		{
			m_iTypeCount[i] = 0;
		}
		
		SetTileTypeChances();
		
		for(i = 0; i < 11; ++i)
		{
			for(int j = 0; j < 11; ++j)
			{
				// Spacing equals the 0.05 by 0.0889 tile size, so neighbours touch; column 10 sits
				// at x 0.65 and row 10 near y 0.936.
				pTilePos[i,j] = new PhantomPoint(0.15f + (i * 0.05f), 0.0472222222f + (j * 0.088888889f));
			}
		}
	}
	
	public override void InitGraphics()
	{
		base.InitGraphics();
		
		m_pGameBackground = new PhantomTexture(GfxGameBackground);
		
		m_pCrossTile[0] = new PhantomTexture(GfxTile_Cross, 0.05f, 0.0888888889f);
		m_pCrossTile[1] = new PhantomTexture(GfxTile_CrossSpeed, 0.05f, 0.0888888889f);
		
		m_pStraightTile[0] = new PhantomTexture(GfxTile_Straight, 0.05f, 0.0888888889f);
		m_pStraightTile[1] = new PhantomTexture(GfxTile_StraightSpeed, 0.05f, 0.0888888889f);
		
		m_pTurnTile[0] = new PhantomTexture(GfxTile_Turn, 0.05f, 0.0888888889f);
		m_pTurnTile[1] = new PhantomTexture(GfxTile_TurnSpeed, 0.05f, 0.0888888889f);
		
		// A 256 by 384 sheet of 128 by 128 cells holds 2 by 3 of them, six frames, matching the 0
		// to 5 range given to each animator below.
		m_pSpeedTileTilemap[0] = new PhantomTileMap(GfxTileSpeedAnim_Cross, 0.05f, 0.0888888889f, 128f, 128f, 2, 3, 0, 256f, 384f);
		m_pSpeedTileTilemap[1] = new PhantomTileMap(GfxTileSpeedAnim_Straight, 0.05f, 0.0888888889f, 128f, 128f, 2, 3, 0, 256f, 384f);
        m_pSpeedTileTilemap[2] = new PhantomTileMap(GfxTileSpeedAnim_Turn, 0.05f, 0.0888888889f, 128f, 128f, 2, 3, 0, 256f, 384f);
		
		for(int i = 0; i < 3; ++i)
		{
			m_pSpeedTileAnimTilemap[i] = new AnimatingSymbol(m_pSpeedTileTilemap[i], 0, 5, 0, 8f);
			m_pSpeedTileAnimTilemap[i].StartAnimating();
		}
		
		for(int i = 0; i < 11; ++i)
		{
			for(int j = 0; j < 11; ++j)
			{
				m_pGameTiles[i,j] = MakeNewTile(i, j);
			}
		}
		
		dimensionGuide800x600Texture = new PhantomTexture(dimensionGuide800x600, 0.78125f, 1f);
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
		m_pGameBackground.DrawMid(0.5f, 0.5f, null);
		
		for(int i = 0; i < 11; ++i)
		{
			for(int j = 0; j < 11; ++j)
			{
				m_pGameTiles[i,j].Update();
				m_pGameTiles[i,j].Draw();
			}
		}
		
		dimensionGuide800x600Texture.DrawMid(0.5f, 0.5f, null);
	}
	
	public override void HandleInput()
	{
		base.HandleInput();
		
		PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
		
		for(int i = 0; i < 11; ++i)
		{
			for(int j = 0; j < 11; ++j)
			{
				// The hit box is 0.9375 of the cell each way, so the thin strips between cells hit
				// nothing and a click reaches at most one cell.
				if(PhantomUtil.CreateRectFromCenterCoord(pTilePos[i,j].x, pTilePos[i,j].y, 0.046875f, 0.083333336f).Contains(mousePos))
				{
					// Waiting for an empty action queue keeps clicks made during a turn from
					// stacking rotations.
					if(Input.GetMouseButtonUp(0) && m_pGameTiles[i,j].ActionsQueueEmpty())
					{
						m_fTileRotation[i,j] += 90f;
						
						// After 270 the target reaches 360; the sprite is snapped to -90, the same
						// look as 270, and turns to 0, so the angle stays below 360 and square.
						if(m_fTileRotation[i,j] == 360f)
						{
							m_pGameTiles[i,j].SetRotation(-90f);
							m_fTileRotation[i,j] = 0f;
						}
						
						m_pGameTiles[i,j].QueueRotation(PhantomUtil.PhantomGetTimeMS(), 150f, m_pGameTiles[i,j].GetRotation(), m_fTileRotation[i,j]);
					}
				}
			}
		}
	}
	
	public PhantomSprite MakeNewTile(int xPos, int yPos)
	{
		int choice = ChooseTileType();
		
		PhantomSprite spr = new PhantomSprite(m_pCrossTile[0]);
		
		switch(choice)
		{
			case TILE_TYPE_CROSS:		spr = new PhantomSprite(m_pCrossTile[0]);		break;
			case TILE_TYPE_CROSS_SPEED:	spr = new PhantomSprite(m_pSpeedTileAnimTilemap[0]);	break;
			case TILE_TYPE_STRAIGHT:		spr = new PhantomSprite(m_pStraightTile[0]);		break;
			case TILE_TYPE_STRAIGHT_SPEED:	spr = new PhantomSprite(m_pSpeedTileAnimTilemap[1]);	break;
			case TILE_TYPE_TURN:		spr = new PhantomSprite(m_pTurnTile[0]);		break;
			case TILE_TYPE_TURN_SPEED:	spr = new PhantomSprite(m_pSpeedTileAnimTilemap[2]);	break;
		}
		
		spr.SetMidPosition(pTilePos[xPos, yPos]);
		spr.QueueScale(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
		
		m_iTileType[xPos, yPos] = choice;
		m_fTileRotation[xPos, yPos] = 90f * UnityEngine.Random.Range(0,4);
		spr.SetRotation(m_fTileRotation[xPos, yPos]);
		
		spr.Update();
		
		return spr;
	}
	
	/// <summary>
	/// The weights sum to 100, so at first they read as percentages, with turns starting at 40 in
	/// 100.
	/// </summary>
	public void SetTileTypeChances()
	{
		m_iTypeChance[TILE_TYPE_CROSS] = 10;
		m_iTypeChance[TILE_TYPE_CROSS_SPEED] = 5;
		m_iTypeChance[TILE_TYPE_STRAIGHT] = 25;
		m_iTypeChance[TILE_TYPE_STRAIGHT_SPEED] = 10;
		m_iTypeChance[TILE_TYPE_TURN] = 40;
		m_iTypeChance[TILE_TYPE_TURN_SPEED] = 10;
	}
	
	public int ChooseTileType()
	{
		int choice = -1;
		
		// Each pass lists type i m_iTypeChance[i] times, shuffles the list and takes the first
		// entry, so picks follow the weights.
		while(choice < 0)
		{
			PhantomArrayList<int> choiceList = new PhantomArrayList<int>();
			
			choiceList.Clear();
			
			for(int i = 0; i < TILE_TYPE_COUNT; ++i)
			{
				// Once a type's count passes its weight divided by 1.21, its weight loses a
				// quarter, by integer division, on this and each later call. Turns at 40 drop
				// after 34 picks, then fall 30, 23, 18, 14, 11, 9, 7, 6, 5, 4, 3 and stop there
				// since 3 / 4 is 0. So no weight goes below 3 and the list is never empty.
				if(m_iTypeCount[i] > m_iTypeChance[i] / 1.21f)
				{
					m_iTypeChance[i] -= m_iTypeChance[i] / 4;
				}
				
				for(int j = 0; j < m_iTypeChance[i]; ++j)
				{
					choiceList.Add(i);
				}
			}
			
			choiceList.Shuffle();
			
			choice = choiceList[0];
		}
		
		m_iTypeCount[choice]++;
		
		return choice;
	}
}
