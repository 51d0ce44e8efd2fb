using UnityEngine;

public class SmoothRandom
{
	static FractalNoise s_Noise;

	public static Vector3 GetVector3(float speed)
	{
		// 3 noise is not in sync with hybrid due to parameters but is temporary test material. Unproven (generic) single monofractal in use!
		float t = Time.time * 0.01f * speed;
		return new Vector3(Get ().HybridMultifractal(t, 15.73F, 0.58f), Get ().HybridMultifractal(t, 63.94F, 0.58f), Get ().HybridMultifractal(t, 0.2F, 0.58F));
	}

	public static float Get(float speed)
	{
		float t = Time.time * 0.01f * speed;
		// This multiplies by another 0.01 on top of the 0.01 above, so this curve changes 100
		// times more slowly than GetVector3 at the same speed.
		return Get().HybridMultifractal(t*0.01f, 15.7F, 0.65f);
	}

	/// <summary>
	/// Creates the shared noise instance the first time it is used and reuses it after that.
	/// </summary>
	private static FractalNoise Get()
	{
		if (s_Noise == null)
			s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
		return s_Noise;
	}
}
