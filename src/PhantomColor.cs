/// <summary>
/// Red, green, blue and alpha floats, in the engine Color's order.
/// </summary>
public class PhantomColor
{
	public float r;
	public float g;
	public float b;
	public float a;
	
	public PhantomColor(float rIn, float gIn, float bIn, float aIn)
	{
		r = rIn;
		g = gIn;
		b = bIn;
		a = aIn;
	}
}
