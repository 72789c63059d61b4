using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A texture, an animating symbol or a text label placed by its mid point, with a scale,
/// rotation and fade that timed actions can change.
/// </summary>
public class PhantomSprite
{
	protected const int ACTION_MOVE = 0;
	protected const int ACTION_FADE = 1;
	protected const int ACTION_SCALE = 2;
	protected const int ACTION_ROTATION = 3;
	
	/// <summary>
	/// A label's height in screen fractions at scale 1.
	/// </summary>
	protected const float TEXT_HEIGHT = 0.04f;
	
	/// <summary>
	/// Runs linearly from its from to its to over its duration, from its start time. A move queued
	/// without a from takes the sprite's position when it begins; a single value is kept in x.
	/// </summary>
	protected class PhantomSpriteAction
	{
		public int m_iType;
		public float m_fStartTime;
		public float m_fDuration;
		public PhantomPoint m_pFrom;
		public PhantomPoint m_pTo;
	}
	
	protected PhantomTexture m_pTexture;
	protected AnimatingSymbol m_pSymbol;
	protected string m_sText;
	protected Font m_pFont;
	protected PhantomColor m_pTextColor = new PhantomColor(1f, 1f, 1f, 1f);
	
	protected PhantomPoint m_pMidPosition = new PhantomPoint(0f, 0f);
	protected float m_fScale = 1f;
	protected float m_fRotation = 0f;
	protected float m_fFadeLevel = 1f;
	
	protected List<PhantomSpriteAction> m_pActions = new List<PhantomSpriteAction>();
	
	public PhantomSprite(PhantomTexture textureIn)
	{
		m_pTexture = textureIn;
	}
	
	/// <summary>
	/// Drawn at the symbol's current frame; the sprite's Update advances the symbol.
	/// </summary>
	public PhantomSprite(AnimatingSymbol symbolIn)
	{
		m_pSymbol = symbolIn;
	}
	
	public PhantomSprite(string textIn, Font fontIn)
	{
		m_sText = textIn;
		m_pFont = fontIn;
	}
	
	/// <summary>
	/// The position is copied, so sprites never share one.
	/// </summary>
	public void SetMidPosition(float xMid, float yMid)
	{
		m_pMidPosition = new PhantomPoint(xMid, yMid);
	}
	
	public void SetMidPosition(PhantomPoint midPosition)
	{
		SetMidPosition(midPosition.x, midPosition.y);
	}
	
	public PhantomPoint GetMidPosition()
	{
		return m_pMidPosition;
	}
	
	public void SetScale(float scale)
	{
		m_fScale = scale;
	}
	
	public float GetScale()
	{
		return m_fScale;
	}
	
	public void SetRotation(float rotation)
	{
		m_fRotation = rotation;
	}
	
	public float GetRotation()
	{
		return m_fRotation;
	}
	
	public void SetFadeLevel(float fadeLevel)
	{
		m_fFadeLevel = fadeLevel;
	}
	
	public void SetText(string text)
	{
		m_sText = text;
	}
	
	public void SetTextColor(PhantomColor textColor)
	{
		m_pTextColor = textColor;
	}
	
	public void QueueMove(float startTime, PhantomPoint to, float duration)
	{
		QueueAction(ACTION_MOVE, startTime, duration, null, to);
	}
	
	public void QueueMove(float startTime, PhantomPoint from, PhantomPoint to, float duration)
	{
		QueueAction(ACTION_MOVE, startTime, duration, from, to);
	}
	
	public void QueueFade(float startTime, float from, float to, float duration)
	{
		QueueAction(ACTION_FADE, startTime, duration, new PhantomPoint(from, 0f), new PhantomPoint(to, 0f));
	}
	
	public void QueueScale(float startTime, float from, float to, float duration)
	{
		QueueAction(ACTION_SCALE, startTime, duration, new PhantomPoint(from, 0f), new PhantomPoint(to, 0f));
	}
	
	public void QueueRotation(float startTime, float duration, float from, float to)
	{
		QueueAction(ACTION_ROTATION, startTime, duration, new PhantomPoint(from, 0f), new PhantomPoint(to, 0f));
	}
	
	protected void QueueAction(int type, float startTime, float duration, PhantomPoint from, PhantomPoint to)
	{
		PhantomSpriteAction action = new PhantomSpriteAction();
		action.m_iType = type;
		action.m_fStartTime = startTime;
		action.m_fDuration = duration;
		action.m_pFrom = from;
		action.m_pTo = to;
		m_pActions.Add(action);
	}
	
	/// <summary>
	/// True when no action waits or runs.
	/// </summary>
	public bool ActionsQueueEmpty()
	{
		return m_pActions.Count == 0;
	}
	
	/// <summary>
	/// Applies, in the order queued, every action whose start has come; one that has reached its
	/// end is set exactly to its to and leaves the queue.
	/// </summary>
	public void Update()
	{
		if(m_pSymbol != null)
			m_pSymbol.Update();
		
		float time = PhantomUtil.PhantomGetTimeMS();
		
		for(int i = 0; i < m_pActions.Count; ++i)
		{
			PhantomSpriteAction action = m_pActions[i];
			
			if(time < action.m_fStartTime)
				continue;
			
			if(action.m_pFrom == null)
				action.m_pFrom = new PhantomPoint(m_pMidPosition.x, m_pMidPosition.y);
			
			float t = Math.Min(1f, (time - action.m_fStartTime) / action.m_fDuration);
			float x = (action.m_pFrom.x * (1f - t)) + (action.m_pTo.x * t);
			
			switch(action.m_iType)
			{
				case ACTION_MOVE:		SetMidPosition(x, (action.m_pFrom.y * (1f - t)) + (action.m_pTo.y * t));	break;
				case ACTION_FADE:		m_fFadeLevel = x;	break;
				case ACTION_SCALE:		m_fScale = x;		break;
				case ACTION_ROTATION:	m_fRotation = x;	break;
			}
			
			if(t >= 1f)
			{
				m_pActions.RemoveAt(i);
				--i;
			}
		}
	}
	
	public void Draw()
	{
		RenderTransform transform = new RenderTransform(m_fRotation, m_fScale, m_fFadeLevel);
		
		if(m_pTexture != null)
		{
			m_pTexture.DrawMid(m_pMidPosition, transform);
		}
		else if(m_pSymbol != null)
		{
			m_pSymbol.DrawMid(m_pMidPosition.x, m_pMidPosition.y, true, transform);
		}
		else
		{
			GUIStyle style = new GUIStyle();
			style.font = m_pFont;
			style.fontSize = (int)(TEXT_HEIGHT * m_fScale * Screen.height);
			style.alignment = TextAnchor.MiddleCenter;
			
			// A box the width of the screen and the height of the text, centred on the sprite.
			Vector2 pivot = new Vector2(m_pMidPosition.x * Screen.width, m_pMidPosition.y * Screen.height);
			
			GUI.color = new Color(m_pTextColor.r, m_pTextColor.g, m_pTextColor.b, m_pTextColor.a * m_fFadeLevel);
			GUIUtility.RotateAroundPivot(m_fRotation, pivot);
			GUI.Label(new Rect(pivot.x - (Screen.width / 2f), pivot.y - (style.fontSize / 2f), Screen.width, style.fontSize), m_sText, style);
			GUIUtility.RotateAroundPivot(-m_fRotation, pivot);
		}
	}
}
