/*
 * Places NumberOfCollectibles objects along the sibling CRPath at even arc-length spacing. Some
 * are active and the rest are pre-collected, limited by a star count that is shared through
 * StatsManager.
 */
using UnityEngine;

[AddComponentMenu("Derrick/CollectiblePath")]
[RequireComponent(typeof(CRPath))]
public class CollectiblePath : MonoBehaviour
{
	public GameObject CollectibleObj;
	public GameObject CollectibleObjCollected;
	public Collectible.CollectType Type;
	private CRPath _path;
	public int NumberOfCollectibles = 10;
	public void InitCollectibles (float activePcent, int maxStars)
	{
		StatsManager stats = StatsManager.Instance;
		float actives = activePcent * NumberOfCollectibles;
		int targetActives = Mathf.CeilToInt(actives);
		// N = 10 and activePcent 0.3 give 3 targets and an interval of 3.33, floored to 3, so ids
		// 3, 6 and 9 are active.
		float collectedPosInterval = (float)NumberOfCollectibles/(float)targetActives;
		int intervalMod = Mathf.FloorToInt(collectedPosInterval);
		// Destroy is deferred, so the old children remain until the frame ends.
		deleteCollectibles();
		_path = GetComponent<CRPath>();
		
		// For N = 10 the fractions run 0, 0.1, … 0.9, so the path's end gets no collectible.
		float loopIncrement = _path.pathLength/NumberOfCollectibles;
		float sCurrent = 0;
		int collId = 1;
		int activeCount = 0;
		while(sCurrent < _path.pathLength && collId <= NumberOfCollectibles)
		{
			GameObject coll;
			float t = Mathf.Min(sCurrent/_path.pathLength, 1.0f);
			
			if(collId % intervalMod == 0 && activeCount < targetActives && stats.ActiveStars < maxStars)
			{
				coll = (GameObject)Instantiate(CollectibleObj, _path.GetPointD(t), Quaternion.identity);
				stats.ActiveStars++;
				activeCount++;
			}
			else
			{
				coll = (GameObject)Instantiate(CollectibleObjCollected, _path.GetPointD(t), Quaternion.identity);
				coll.GetComponent<Collectible>().IsCollected = true;
			}
			
			coll.transform.parent = transform;
			coll.name = "Collectible_" + collId;
			coll.GetComponent<Collectible>().CollId = collId;
			sCurrent += loopIncrement;	
			collId++;		
		}
	}

	public void deleteCollectibles ()
	{
		Collectible[] collectibles = GetComponentsInChildren<Collectible>();
		foreach(Collectible collectible in collectibles)
		{
			Destroy(collectible.gameObject);
		}
	}
}
