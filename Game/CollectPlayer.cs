/*
 * Attack that a Collectible accepts only when the CollectibleType values match.
 */
using UnityEngine;

public class CollectPlayer : Attack
{
	public Collectible.CollectType CollectibleType;
}
