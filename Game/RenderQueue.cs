using UnityEngine;

/// <summary>
/// Puts this renderer's material in the transparent queue (3000) plus renderQueueModifier, so
/// layered alpha surfaces draw in a fixed order.
/// </summary>
public class RenderQueue : MonoBehaviour
{
	public int renderQueueModifier;

	private void Start()
	{
		ForceRenderQueue();
	}

	public void ForceRenderQueue()
	{
		renderer.material.renderQueue = 3000 + renderQueueModifier;
	}
}
