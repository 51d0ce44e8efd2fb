// Stand-in for SpriteManager 2's SimpleSprite (the UI kit is not available here).
using UnityEngine;

// A sprite is a textured quad: all the game touches is its renderer.
[RequireComponent(typeof(MeshRenderer))]
public class SimpleSprite : MonoBehaviour
{
}
