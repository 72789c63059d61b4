using UnityEngine;

/// <summary>
/// A texture, or a region of one, drawn at a size in screen fractions.
/// </summary>
public class PhantomTexture
{
	protected Texture2D m_pTexture;
	protected float m_fWidth;
	protected float m_fHeight;
	protected PhantomRect m_pRegion;
	
	/// <summary>
	/// Fills the screen.
	/// </summary>
	public PhantomTexture(Texture2D textureIn) : this(textureIn, 1f, 1f) {}
	
	public PhantomTexture(Texture2D textureIn, float widthIn, float heightIn) : this(textureIn, widthIn, heightIn, new PhantomRect(0f, 0f, 1f, 1f)) {}
	
	/// <summary>
	/// Shows only the region of the texture, in fractions of it from its top-left.
	/// </summary>
	public PhantomTexture(Texture2D textureIn, float widthIn, float heightIn, PhantomRect regionIn)
	{
		m_pTexture = textureIn;
		m_fWidth = widthIn;
		m_fHeight = heightIn;
		m_pRegion = regionIn;
	}
	
	public void DrawMid(float xMid, float yMid, RenderTransform transform)
	{
		DrawRegionMid(m_pTexture, m_pRegion, xMid, yMid, m_fWidth, m_fHeight, transform);
	}
	
	public void DrawMid(PhantomPoint mid, RenderTransform transform)
	{
		DrawMid(mid.x, mid.y, transform);
	}
	
	/// <summary>
	/// Draws the region of the texture centred at xMid, yMid, width by height in screen fractions
	/// before the transform's scale.
	/// </summary>
	public static void DrawRegionMid(Texture2D texture, PhantomRect region, float xMid, float yMid, float width, float height, RenderTransform transform)
	{
		if(transform == null)
			transform = new RenderTransform(0f, 1f, 1f);
		
		float pixelWidth = width * transform.m_fScale * Screen.width;
		float pixelHeight = height * transform.m_fScale * Screen.height;
		Vector2 pivot = new Vector2(xMid * Screen.width, yMid * Screen.height);
		
		// The engine counts texture coordinates from the bottom-left.
		Rect texCoords = new Rect(region.x, 1f - (region.y + region.height), region.width, region.height);
		
		GUI.color = new Color(1f, 1f, 1f, transform.m_fFade);
		GUIUtility.RotateAroundPivot(transform.m_fRotation, pivot);
		GUI.DrawTextureWithTexCoords(new Rect(pivot.x - (pixelWidth / 2f), pivot.y - (pixelHeight / 2f), pixelWidth, pixelHeight), texture, texCoords);
		GUIUtility.RotateAroundPivot(-transform.m_fRotation, pivot);
	}
}
