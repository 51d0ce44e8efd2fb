/*
 * Inspector-assigned sound clips for the player; each array field groups several clips for one
 * kind of sound, such as bites or turns.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour
{
	public AudioClip Burp;
	public AudioClip[] NormalBite;
	public AudioClip[] LongBite;
	public AudioClip SplashIn;
	public AudioClip SplashOut;
	public AudioClip[] Turn;
	public AudioClip[] TurnInAir;
	public AudioClip Swim;
	public AudioClip SwimFast;
	public AudioClip Hit;
	public AudioClip AboveWaterAmbience;
	public AudioClip UnderWaterAmbience;
	public AudioClip Death;
	public AudioClip Wink;
	public AudioClip Hurt;
	public AudioClip SpecialMove;
}
