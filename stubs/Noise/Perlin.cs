// Stand-in for Perlin and FractalNoise from Unity's Procedural Examples (not available here).
using UnityEngine;

public class Perlin
{
	// The 12 edge directions of a cube, one picked per lattice point by the hash.
	static readonly int[,] Gradients = { {1,1,0}, {-1,1,0}, {1,-1,0}, {-1,-1,0}, {1,0,1}, {-1,0,1},
		{1,0,-1}, {-1,0,-1}, {0,1,1}, {0,-1,1}, {0,1,-1}, {0,-1,-1} };

	int[] _perm = new int[512];

	// The seed shuffles the lattice hash, so equal seeds give equal noise.
	public Perlin(int seed)
	{
		System.Random rnd = new System.Random(seed);
		for (int i = 0; i < 256; i++) _perm[i] = i;
		for (int i = 255; i > 0; i--)
		{
			int j = rnd.Next(i + 1);
			int t = _perm[i]; _perm[i] = _perm[j]; _perm[j] = t;
		}
		for (int i = 0; i < 256; i++) _perm[i + 256] = _perm[i];
	}

	/// <summary>
	/// Gradient noise, roughly in -1..1 and 0 on every whole-number lattice point.
	/// </summary>
	public float Noise(float x, float y = 0f, float z = 0f)
	{
		int fx = (int)System.Math.Floor(x), fy = (int)System.Math.Floor(y), fz = (int)System.Math.Floor(z);
		x -= fx; y -= fy; z -= fz;
		int X = fx & 255, Y = fy & 255, Z = fz & 255;
		float u = Fade(x), v = Fade(y), w = Fade(z);
		int a = _perm[X] + Y, aa = _perm[a] + Z, ab = _perm[a + 1] + Z;
		int b = _perm[X + 1] + Y, ba = _perm[b] + Z, bb = _perm[b + 1] + Z;
		return Lerp(w,
			Lerp(v, Lerp(u, Grad(_perm[aa], x, y, z), Grad(_perm[ba], x - 1, y, z)),
				Lerp(u, Grad(_perm[ab], x, y - 1, z), Grad(_perm[bb], x - 1, y - 1, z))),
			Lerp(v, Lerp(u, Grad(_perm[aa + 1], x, y, z - 1), Grad(_perm[ba + 1], x - 1, y, z - 1)),
				Lerp(u, Grad(_perm[ab + 1], x, y - 1, z - 1), Grad(_perm[bb + 1], x - 1, y - 1, z - 1))));
	}

	static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }
	static float Lerp(float t, float a, float b) { return a + t * (b - a); }

	static float Grad(int hash, float x, float y, float z)
	{
		int h = hash % 12;
		return Gradients[h, 0] * x + Gradients[h, 1] * y + Gradients[h, 2] * z;
	}
}

public class FractalNoise
{
	Perlin _noise;
	float _lacunarity;
	float _octaves;
	float[] _exponent;

	// inH: roughness (higher is smoother); inLacunarity: frequency step between octaves;
	// inOctaves: octave count, the fraction adding part of one more octave.
	public FractalNoise(float inH, float inLacunarity, float inOctaves, Perlin noise = null)
	{
		_noise = noise ?? new Perlin(0);
		_lacunarity = inLacunarity;
		_octaves = inOctaves;
		_exponent = new float[(int)inOctaves + 1];
		float frequency = 1f;
		for (int i = 0; i < _exponent.Length; i++)
		{
			_exponent[i] = Mathf.Pow(frequency, -inH);
			frequency *= inLacunarity;
		}
	}

	/// <summary>
	/// Musgrave's hybrid multifractal: each octave is weighted by the product of the ones before,
	/// so low areas stay smooth and high areas get rougher.
	/// </summary>
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (_noise.Noise(x, y) + offset) * _exponent[0];
		float weight = result;
		x *= _lacunarity; y *= _lacunarity;
		int i = 1;
		for (; i < (int)_octaves; i++)
		{
			if (weight > 1f) weight = 1f;
			float signal = (_noise.Noise(x, y) + offset) * _exponent[i];
			result += weight * signal;
			weight *= signal;
			x *= _lacunarity; y *= _lacunarity;
		}
		float remainder = _octaves - (int)_octaves;
		if (remainder > 0f) result += remainder * _noise.Noise(x, y) * _exponent[i];
		return result;
	}
}
