using UnityEngine;

/// <summary>
/// Marks where an in-game tip is shown: when the player swims into this trigger the level's tip
/// shows tipType and waits for that move; InGameTip hides this object once the player has done it.
/// </summary>
public class GameTipHint : MonoBehaviour
{
	public InGameTip.TipType tipType;

	private void OnTriggerEnter(Collider other)
	{
		if (!other.GetComponent<ActorPlayer>())
		{
			return;
		}

		// The tip is a screen of its own inside the game screen, hidden until a hint brings it in.
		InGameTip tip = GameManager.Instance.GetComponentInChildren<InGameTip>();
		FTScreen screen = tip.GetComponent<FTScreen>();
		screen.ActivateUpdate();
		screen.ActivateRender();
		tip.SetTipHint(this);
		tip.SetTip(tipType);
		tip.TransTipIn();
	}
}
