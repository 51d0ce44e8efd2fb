/*
 * A bombable dome. Each BombDome call spawns four hit effects near the fish and counts a hit.
 * Until hitsToDestroy is reached, it runs the camera and schedules a retry. On the final hit it
 * shows explosions, shakes the camera, advances the complex's dome state and destroys itself.
 */
using UnityEngine;

public class NuclearStation : MonoBehaviour
{
	public GameObject Dome;
	public GameObject HitEffect;
	public float DomeBottom;
	
	public float explosionYOffset;
	public GameObject EmitterObject;
	public NuclearComplex nukeComplex;
	
	public float DamageMagnitude = 25;
	public bool isReactor = false;
	public int StationId = 0;

	private int _hits = 0;
	public int hitsToDestroy = 3;
	
	public AudioClip HitSound;
	public AudioClip ExplodeSound;

	public void BombDome(GameObject mineFish)
	{
		Vector3 mfPosition = mineFish.transform.position;
		
		Vector3 pos = mfPosition;
		// Effects rise 1.5 and shift 1.8 toward negative z per StationId, at fish x −2, −1, 0 and
		// +1; the sound plays at the last one.
		pos.y += 1.5f * StationId;
		pos.z -= 1.8f * StationId;
		
		for(int i=0;i<4;i++)
		{
			pos.x = mfPosition.x - 2f + (1 * i);
			GameObject go = (GameObject)Instantiate(HitEffect,pos,Quaternion.identity);
			go.transform.parent = gameObject.transform;
		}
		
		GameManager.Instance.AudioManager.Play(HitSound, pos);
		
		_hits++;
		
		// True only on exactly the hitsToDestroy-th call (3 by default).
		if(_hits == hitsToDestroy)
		{
			SoundBoardMessageEnemy soundBoardMessenger = GetComponent<SoundBoardMessageEnemy>();
			
			Vector3 explosionPosition = transform.position;
			explosionPosition.z += 3;
			explosionPosition.y += explosionYOffset;
			soundBoardMessenger.enemyExplosions.ShowExplosions(explosionPosition, soundBoardMessenger.explosionObject, soundBoardMessenger.enemyDeathCam);
			
			if(EmitterObject)
			{
				GameObject bulbEmitter = Instantiate(EmitterObject) as GameObject;
				
				explosionPosition.z-=3;
				bulbEmitter.transform.position = explosionPosition;

				// The countdown starts only for a reactor that also has an EmitterObject.
				if(isReactor)
				{
					nukeComplex.StartEndCountdown();
				}
			}
			
			// Ids 1–3 map to Dome1–Dome3; other ids leave the state unchanged.
			switch(StationId)
			{
			case 1:
				nukeComplex.DomeDestructionState = NuclearComplex.DomeDestruction.Dome1;
				break;
			case 2:
				nukeComplex.DomeDestructionState = NuclearComplex.DomeDestruction.Dome2;
				break;
			case 3:
				nukeComplex.DomeDestructionState = NuclearComplex.DomeDestruction.Dome3;
				break;
			}
		
			//New FX
			int magnitude = StationId;
			// The shake grows with the station: id 2 gives magnitude 2 and frequency 0.4.
			float freq = StationId* 0.2f;
			GameManager.Instance.GameCamera.ShakeCam(magnitude, freq);
			GameManager.Instance.AudioManager.Play(ExplodeSound, GameManager.Instance.GameCamera.transform.position);
			
			// Other stations schedule the longer bomb retry; the reactor relies on the end
			// countdown instead.
			if(!isReactor)
			{
				nukeComplex.StartTryAgainBombDelay();
			}
			
			Destroy(gameObject);
		}
		else
		{
			SoundBoardMessageEnemy soundBoardMessenger = GetComponent<SoundBoardMessageEnemy>();
			soundBoardMessenger.enemyDeathCam.startCam(transform);
			nukeComplex.StartTryAgainDelay();
		}
	}
}
