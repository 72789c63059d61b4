/*
 * Shows the title lobby: a start screen covers the menu until the first click. That click slides
 * the start screen away and slides four menu buttons in from the right, one after another. From
 * then on HandleInput sets hover states on the exit button and the menu buttons, and a click on
 * the exit button quits. Draw layers the background, exit button, buttons with their labels and
 * the shared mouse-over highlight, then the start screen on top, so it hides everything beneath it
 * while it stays in place.
 */
using System;
using UnityEngine;

public class MineralMadnessLobby : Base2DGame
{
	/// <summary>
	/// True until the first click and never set again, so the start screen plays out once.
	/// </summary>
	protected bool bShowingStartScreen;
	
	protected PhantomTexture m_pLobbyBackground;
	
	protected PhantomTexture m_pLobbyStartScreenTexture;
	protected PhantomSprite m_pLobbyStartScreenSprite;
	
	protected PhantomTexture m_pExitButtonTexture;
	protected PhantomSprite m_pExitButtonSprite;
	
	//story, arcade, puzzle, options
	protected PhantomTexture[] m_pMenuButtonTexture = new PhantomTexture[4];
	protected PhantomSprite[] m_pMenuButtonSprite = new PhantomSprite[4];
	protected PhantomSprite[] m_pMenuButtonTextSprite = new PhantomSprite[4];
	
    protected PhantomTexture m_pMenuButtonMOTexture;
    /// <summary>
    /// A single highlight sprite, moved onto whichever button is under the mouse; HandleInput hides
    /// it at the start of each pass.
    /// </summary>
    protected PhantomSprite m_pMenuButtonMOSprite;
	
	public Texture2D GfxLobbyBackground;
	public Texture2D GfxLobbyExitButton;
	public Texture2D GfxLobbyButtonAtlas;
	public Texture2D GfxLobbyStartScreen;
	
	public Texture2D dimensionGuide800x600;
	
	protected PhantomTexture dimensionGuide800x600Texture;
	
	public MineralMadnessLobby() {}
	
	public override void Init()
	{
		InitGameVariables();
		InitGraphics();
		InitSounds();
	}
	
	public override void InitGameVariables()
	{
		base.InitGameVariables();
		
		bShowingStartScreen = true;
	}
	
	public override void InitGraphics()
	{
		base.InitGraphics();
		
		m_pLobbyBackground = new PhantomTexture(GfxLobbyBackground);
		
		m_pExitButtonTexture = new PhantomTexture(GfxLobbyExitButton, 0.1f, 0.177777778f);
		m_pExitButtonSprite = new PhantomSprite(m_pExitButtonTexture);
		m_pExitButtonSprite.SetMidPosition(0.05f, 0.9111111f);
		m_pExitButtonSprite.SetFadeLevel(0.9f);
		m_pExitButtonSprite.SetScale(0.9f);
		
		m_pLobbyStartScreenTexture = new PhantomTexture(GfxLobbyStartScreen);
		m_pLobbyStartScreenSprite = new PhantomSprite(m_pLobbyStartScreenTexture);
		m_pLobbyStartScreenSprite.SetFadeLevel(0.2f);
		m_pLobbyStartScreenSprite.SetMidPosition(0.5f, 0.5f);
		
		for(int i = 0; i < 4; ++i)
		{
			m_pMenuButtonTexture[i] = new PhantomTexture(GfxLobbyButtonAtlas, 0.34570312f, 0.10138889f, new PhantomRect(0,0,0.69140625f,0.28515625f));
			m_pMenuButtonSprite[i] = new PhantomSprite(m_pMenuButtonTexture[i]);
			
			// Buttons start off the right edge at x 1.3457 and wait there until the start screen
			// is dismissed.
			m_pMenuButtonSprite[i].SetMidPosition(1.3457f, 0.25f + (i * 0.12f));
			
			m_pMenuButtonTextSprite[i] = new PhantomSprite(String.Empty, m_pFontArial);
		}
		
		m_pMenuButtonTextSprite[0].SetText("STORY");
		m_pMenuButtonTextSprite[1].SetText("ARCADE");
		m_pMenuButtonTextSprite[2].SetText("PUZZLE");
		m_pMenuButtonTextSprite[3].SetText("OPTIONS");
		
		m_pMenuButtonMOTexture = new PhantomTexture(GfxLobbyButtonAtlas, 0.34570312f, 0.10138889f, new PhantomRect(0, 0.296875f, 0.69140625f, 0.28515625f));
		m_pMenuButtonMOSprite = new PhantomSprite(m_pMenuButtonMOTexture);
		m_pMenuButtonMOSprite.SetFadeLevel(0f);
		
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
		m_pLobbyBackground.DrawMid(0.5f, 0.5f, null);
		
		m_pExitButtonSprite.Update();
		m_pExitButtonSprite.Draw();
		
		for(int i = 0; i < 4; ++i)
		{
			m_pMenuButtonSprite[i].Update();
			m_pMenuButtonSprite[i].Draw();
			
			// Labels copy the button's position and scale on every draw, so they follow the
			// slide-in and the hover enlargement; a resting button at scale 1 gives a label scale
			// of 1.2, and a hovered one at 1.1 gives 1.3.
			m_pMenuButtonTextSprite[i].SetMidPosition(m_pMenuButtonSprite[i].GetMidPosition());
			m_pMenuButtonTextSprite[i].SetScale(m_pMenuButtonSprite[i].GetScale() + 0.2f);
			m_pMenuButtonTextSprite[i].Update();
			m_pMenuButtonTextSprite[i].Draw();
		}
		
		m_pMenuButtonMOSprite.Update();
        m_pMenuButtonMOSprite.Draw();
		
		m_pLobbyStartScreenSprite.Update();
		m_pLobbyStartScreenSprite.Draw();
		
		dimensionGuide800x600Texture.DrawMid(0.5f, 0.5f, null);
	}
	
	public override void HandleInput()
	{
		base.HandleInput();
		
		PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
		
		if(bShowingStartScreen)
		{
			if(Input.GetMouseButtonUp(0))
			{
				// The start screen leaves 250 ms after the click and takes 1000 ms to reach y 1.5.
				m_pLobbyStartScreenSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 250f, new PhantomPoint(0.5f, 1.5f), 1000f);
				
				for(int i = 0; i < 4; ++i)
				{
					// Button i starts at 1000 + 250·i ms and takes 500 ms, so button 0 arrives at
					// 1500 ms and button 3 at 2250 ms, after the start screen has gone at 1250 ms.
					m_pMenuButtonSprite[i].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000f + (i * 250f), new PhantomPoint(0.7f, 0.25f + (i * 0.12f)), 500f);
				}
				
				bShowingStartScreen = false;
			}
		}
		else
		{
			// The hit area matches the exit texture size at the sprite's current centre; hovering
			// sets fade and scale to 1, and leaving drops them to 0.25 and 0.9.
			if(PhantomUtil.CreateRectFromCenterCoord(m_pExitButtonSprite.GetMidPosition().x, m_pExitButtonSprite.GetMidPosition().y,
			                                         0.1f, 0.177777778f).Contains(mousePos))
			{
				m_pExitButtonSprite.SetFadeLevel(1f);
				m_pExitButtonSprite.SetScale(1f);
				
				if(Input.GetMouseButtonUp(0))
				{
					Application.Quit();
				}
			}
			else
			{
				m_pExitButtonSprite.SetFadeLevel(0.25f);
				m_pExitButtonSprite.SetScale(0.9f);
			}
			
			// Cleared here so the highlight shows only while some button is hovered in this pass.
			m_pMenuButtonMOSprite.SetFadeLevel(0f);

			for(int i = 0; i < 4; ++i)
			{
				// The hit area is 0.8 of the button width (0.2765625 of 0.3457) at full height,
				// and it follows the button while it slides but does not grow with the 1.1 hover
				// scale.
				if(PhantomUtil.CreateRectFromCenterCoord(m_pMenuButtonSprite[i].GetMidPosition().x,
				                                         m_pMenuButtonSprite[i].GetMidPosition().y,
				                                         0.2765625f,
				                                         0.10138889f).Contains(mousePos))
				{
					m_pMenuButtonSprite[i].SetScale(1.1f);
					
					m_pMenuButtonTextSprite[i].SetTextColor(new PhantomColor(1f, 1f, 0.0f, 1f));
                    
                    m_pMenuButtonMOSprite.SetFadeLevel(1f);
                    m_pMenuButtonMOSprite.SetScale(1.1f);
                    m_pMenuButtonMOSprite.SetMidPosition(m_pMenuButtonSprite[i].GetMidPosition());
				}
				else
				{
					m_pMenuButtonSprite[i].SetScale(1f);
					
					m_pMenuButtonTextSprite[i].SetTextColor(new PhantomColor(0.75f, 0.75f, 0.75f, 1f));
				}
			}
		}
        

	}
}
