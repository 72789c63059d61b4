using UnityEngine;

/// <summary>
/// A sheet of equal frames counted row by row from the top-left, drawn one frame at a time.
/// </summary>
public class PhantomTileMap
{
	protected Texture2D m_pTexture;
	protected float m_fWidth;
	protected float m_fHeight;
	protected float m_fFrameWidth;
	protected float m_fFrameHeight;
	protected int m_iColumns;
	protected float m_fFrameSpacing;
	protected float m_fTextureWidth;
	protected float m_fTextureHeight;
	
	/// <summary>
	/// width and height are in screen fractions; the frame sizes, the spacing between frames and
	/// the texture's size are in pixels.
	/// </summary>
	public PhantomTileMap(Texture2D textureIn, float widthIn, float heightIn, float frameWidthIn, float frameHeightIn,
	                      int columnsIn, int rowsIn, float frameSpacingIn, float textureWidthIn, float textureHeightIn)
	{
		m_pTexture = textureIn;
		m_fWidth = widthIn;
		m_fHeight = heightIn;
		m_fFrameWidth = frameWidthIn;
		m_fFrameHeight = frameHeightIn;
		m_iColumns = columnsIn;
		m_fFrameSpacing = frameSpacingIn;
		m_fTextureWidth = textureWidthIn;
		m_fTextureHeight = textureHeightIn;
	}
	
	public void DrawMid(int frame, float xMid, float yMid, RenderTransform transform)
	{
		PhantomRect region = new PhantomRect((frame % m_iColumns) * (m_fFrameWidth + m_fFrameSpacing) / m_fTextureWidth,
		                                     (frame / m_iColumns) * (m_fFrameHeight + m_fFrameSpacing) / m_fTextureHeight,
		                                     m_fFrameWidth / m_fTextureWidth,
		                                     m_fFrameHeight / m_fTextureHeight);
		
		PhantomTexture.DrawRegionMid(m_pTexture, region, xMid, yMid, m_fWidth, m_fHeight, transform);
	}
}
