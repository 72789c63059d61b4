/// <summary>
/// A point in screen fractions, (0,0) top-left.
/// </summary>
public class PhantomPoint
{
	public float x;
	public float y;
	
	public PhantomPoint(float xIn, float yIn)
	{
		x = xIn;
		y = yIn;
	}
}
