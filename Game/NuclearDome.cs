using UnityEngine;

/// <summary>
/// Holds a link to its parent station only; it has no behavior of its own.
/// </summary>
public class NuclearDome : MonoBehaviour
{
	public NuclearStation ParentStation;
	
	// Use this for initialization
	void Start ()
	{	
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
