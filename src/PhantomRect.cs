/// <summary>
/// A rectangle whose x, y is its top-left corner; on screen in screen fractions, for a texture
/// region in fractions of the texture.
/// </summary>
public class PhantomRect
{
	public float x;
	public float y;
	public float width;
	public float height;
	
	public PhantomRect(float xIn, float yIn, float widthIn, float heightIn)
	{
		x = xIn;
		y = yIn;
		width = widthIn;
		height = heightIn;
	}
	
	public bool Contains(PhantomPoint point)
	{
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}
	
	public PhantomPoint Center()
	{
		return new PhantomPoint(x + (width / 2f), y + (height / 2f));
	}
}
