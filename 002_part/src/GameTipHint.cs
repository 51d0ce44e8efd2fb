using UnityEngine;

/// <summary>
/// Marks where an in-game tip is shown; InGameTip hides this object once the player has done the move.
/// </summary>
public class GameTipHint : MonoBehaviour
{
	public InGameTip.TipType tipType;
}
