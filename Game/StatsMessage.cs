using UnityEngine;

/// <summary>
/// What a creature is worth: points for the score, nutrition for the player's health, and a pickup;
/// shoalMessage is shown when a whole shoal of it is eaten.
/// </summary>
public class StatsMessage : MonoBehaviour
{
	public enum HealthPickup
	{
		None,
	}

	public int			points;
	public float		nutrition;
	public HealthPickup	pickup = HealthPickup.None;
	public Locale.L		shoalMessage = Locale.L.SHOAL_TRIANGLE;
}
