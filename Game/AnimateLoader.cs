/*
 * Drives the loading screen. Start sets the localized loading title. AddWiseFish spawns one
 * randomly chosen fish prefab at a fixed position, shows its matching description, and keeps the
 * instance in _wiseFish so RemoveWiseFish can destroy it later. ShowDetails toggles the tips, name
 * and loading-text objects together, and ShowSpecialType and HideSpecialType show or hide a
 * level-type marker whose material comes from SpecialMaterials.
 */
using UnityEngine;

public class AnimateLoader : MonoBehaviour {

	public GameObject[] fishPrefabs;
	public string[] fishDescriptions;
	public SpriteText loadingTitle;
	public SpriteText fishName;
	public GameObject Tips;
	public GameObject FishName;
	public GameObject LoadingTxtHolder;
	public GameObject LoadingBg;
	
	public GameObject SpecialLevelType;
	public Renderer SpecialLevelTypeRend;
	
	public Material[] SpecialMaterials;

	private GameObject _wiseFish;
	
	private Vector3 _fishPosition = new Vector3(20f, -130f, -220f);
	
	// Use this for initialization
	void Start () {
		loadingTitle.Text = Locale.Text(Locale.L.LOADING);
	}
	
	public void AddWiseFish()
	{
		if(fishPrefabs.Length == 0)
			return;
		
		float randFish = Random.Range(0f, (float)(fishPrefabs.Length));
		
		// Truncating the float gives the prefab index. fishDescriptions is read with the same
		// index, so the two arrays must stay parallel.
		int fishIndex = (int)randFish;
		
		_wiseFish = Instantiate(fishPrefabs[fishIndex]) as GameObject;
		_wiseFish.transform.position = _fishPosition;
				
		fishName.Text = fishDescriptions[fishIndex];
	}
	
	public void RemoveWiseFish()
	{
		Destroy(_wiseFish);
	}
	
	public void ShowDetails(bool shouldShow)
	{
		Tips.SetActiveRecursively(shouldShow);
		FishName.SetActiveRecursively(shouldShow);
		LoadingTxtHolder.active = shouldShow;
	}
	
	public void ShowSpecialType(int specialType)
	{
		SpecialLevelType.SetActiveRecursively(true);
		// specialType indexes SpecialMaterials directly and is not range-checked.
		SpecialLevelTypeRend.sharedMaterial = SpecialMaterials[specialType];
	}
	
	public void HideSpecialType()
	{
		SpecialLevelType.SetActiveRecursively(false);
	}
}
