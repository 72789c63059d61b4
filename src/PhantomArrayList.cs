using System.Collections.Generic;

public class PhantomArrayList<T> : List<T>
{
	/// <summary>
	/// Puts the elements in a uniformly random order (Fisher-Yates).
	/// </summary>
	public void Shuffle()
	{
		for(int i = Count - 1; i > 0; --i)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = this[i];
			this[i] = this[j];
			this[j] = temp;
		}
	}
}
