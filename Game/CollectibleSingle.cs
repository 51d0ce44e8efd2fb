/*
 * Spawns one collectible at this object's position from the collected or uncollected prefab. It is
 * parented here so a later call replaces it.
 */
using UnityEngine;

[AddComponentMenu("Derrick/CollectibleSingle")]
public class CollectibleSingle : MonoBehaviour
{
    public GameObject CollectibleObj;
	public GameObject CollectibleObjCollected;
    public Collectible.CollectType Type;
    public int CollectibleId;
    private GameObject _collectible;
    public void InitCollectible ( bool isCollected)
    {
        DeleteCollectible(); 
		if (isCollected)
		{
    		_collectible = (GameObject)Instantiate(CollectibleObjCollected, transform.position, transform.localRotation);
		}
		else
		{
            _collectible = (GameObject)Instantiate(CollectibleObj, transform.position, transform.localRotation);
		}
        _collectible.transform.parent = transform;
        _collectible.name = "Collectible_" + Type.ToString();
		// Both prefabs need a Collectible component, which receives CollectibleId and the
		// collected flag.
		_collectible.GetComponent<Collectible>().GroupId = CollectibleId;
		_collectible.GetComponent<Collectible>().IsCollected = isCollected;
    }

    public void DeleteCollectible ()
    {
        if(_collectible != null)
        {
            Destroy(_collectible);
        }
    }
}
