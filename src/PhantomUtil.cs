using UnityEngine;

public class PhantomUtil
{
	/// <summary>
	/// Game time in milliseconds, from the engine's clock.
	/// </summary>
	public static float PhantomGetTimeMS()
	{
		return Time.time * 1000f;
	}
	
	/// <summary>
	/// The pointer in screen fractions, (0,0) top-left; the engine counts pixels from the
	/// bottom-left.
	/// </summary>
	public static PhantomPoint GetCurrentMouseCoord()
	{
		return new PhantomPoint(Input.mousePosition.x / Screen.width, 1f - (Input.mousePosition.y / Screen.height));
	}
	
	public static PhantomRect CreateRectFromCenterCoord(float xMid, float yMid, float width, float height)
	{
		return new PhantomRect(xMid - (width / 2f), yMid - (height / 2f), width, height);
	}
}
