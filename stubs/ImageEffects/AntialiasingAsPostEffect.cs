// Stand-in for Unity Pro's AntialiasingAsPostEffect image effect (Standard Assets, not available here).
using UnityEngine;

public class AntialiasingAsPostEffect : MonoBehaviour
{
	// How far the edge blur reaches; the main menu sets it to 0 on some pages and back.
	public float blurRadius = 18f;
}
