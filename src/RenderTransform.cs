/// <summary>
/// What a sprite hands to a texture or tile map when it draws: rotation in degrees about the
/// centre, scale and fade (alpha). A null transform is none.
/// </summary>
public class RenderTransform
{
	public float m_fRotation;
	public float m_fScale;
	public float m_fFade;
	
	public RenderTransform(float rotationIn, float scaleIn, float fadeIn)
	{
		m_fRotation = rotationIn;
		m_fScale = scaleIn;
		m_fFade = fadeIn;
	}
}
