/*
 * Menu button that keeps its label in step with the locale and animates between selected and
 * unselected looks. LateUpdate rewrites the label, refits the background to the text, and adds a
 * random tilt when the locale text changes. Select and DeSelect tween the scale and swap the
 * background material, and Select and Pressed play sounds only if an AudioManager-tagged object
 * was found in Start.
 */
using UnityEngine;
using System;
using System.Collections;

public class StandardButton : MonoBehaviour 
{	
	public GameObject ButtonBg;
	public GameObject ButtonTextHolder;
	public SpriteText ButtonText;
	public Locale.L ButtonVal;
	public float RotationRange;

	public Material SelectedBgMaterial;
	public Material DeSelectedBgMaterial;
	
	public float HighLightTime = 0.2f;
	public iTween.EaseType HighLightEase = iTween.EaseType.easeInOutQuad;
	public float HighScale = 1.4f;
	
	public AudioClip AudioHighlight;
	public AudioClip AudioSelect;
	
	private FTAudioManager _audioManager;
	
	public bool IsSelected;
	
	private void Start()
	{
		GameObject audGO = GameObject.FindGameObjectWithTag("AudioManager");
		if(audGO != null)
		{
			_audioManager = audGO.GetComponent<FTAudioManager>();
		}
	}

	private void LateUpdate() 
	{	
		if(ButtonText.Text != Locale.Text(ButtonVal))
		{
			//HACK
			if(Locale.Text(ButtonVal) == "PUNTUACIONES")
			{
				ButtonText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			
			ButtonText.Text = Locale.Text(ButtonVal);
			ScaleBg();
			Rotate();
			
			// Applies the highlighted look again after the label is rewritten, but only if
			// IsSelected was set.
			if(IsSelected)
			{
				Select();
			}
		}
	}
	
	/// <summary>
	/// Centres the background on the text, then stretches it by the text's right half: if the
	/// bounds reach 140 units past the holder's position, the x scale becomes 140 / 70 = 2.
	/// </summary>
	private void ScaleBg()
	{
		Vector3 bgPos = ButtonBg.transform.position;
		bgPos.x = ButtonTextHolder.renderer.bounds.center.x;
		ButtonBg.transform.position = bgPos;
		
		Vector3 bgScale = ButtonBg.transform.localScale;
		bgScale.x = (ButtonTextHolder.renderer.bounds.max.x - ButtonTextHolder.transform.position.x)/70;
		ButtonBg.transform.localScale = bgScale;
	}
	
	/// <summary>
	/// Rotate turns relative to the current angle, so each label change adds to the tilt rather
	/// than replacing it.
	/// </summary>
	private void Rotate()
	{
		transform.Rotate(0, 0, UnityEngine.Random.Range(-RotationRange, RotationRange));
	}
	
	public void Select()
 	{	
		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(HighScale, HighScale, 1));	
		hash.Add("easetype", HighLightEase);
		hash.Add("time", HighLightTime);
		iTween.ScaleTo(gameObject, hash);
		
		ButtonBg.renderer.sharedMaterial = SelectedBgMaterial;
		
		float sfxLevel = StatsManager.Instance.SfxLevel;
		if(_audioManager != null)
		{
			_audioManager.Play(AudioHighlight, Camera.main.transform.position, sfxLevel, 1.0f, false);
		}
	}
	
	public void DeSelect()
 	{	
		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		hash.Add("easetype", HighLightEase);
		hash.Add("time", HighLightTime);
		iTween.ScaleTo(gameObject, hash);
		
		ButtonBg.renderer.sharedMaterial = DeSelectedBgMaterial;
	}
	
	public void Pressed()
 	{			
		float sfxLevel = StatsManager.Instance.SfxLevel;
		if(_audioManager != null)
		{
			_audioManager.Play(AudioSelect, Camera.main.transform.position, sfxLevel, 1.0f, false);
		}
	}
}
