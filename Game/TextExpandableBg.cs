/*
 * Like StandardButton without selection: when the locale text changes it refits a background to
 * the label, dividing the width by bgScaleFactor, and adds a random tilt.
 */
using UnityEngine;
using System;

public class TextExpandableBg : MonoBehaviour 
{	
	public GameObject TextBg;
	public GameObject TextHolder;
	public SpriteText ItemText;
	public Locale.L TextVal;
	public float RotationRange;
	public int bgScaleFactor = 30;
	
	//HACK
	public float SpecialLengthOffset;
	public int SpecialMinLength;
	
	private void LateUpdate()
	{
		if(ItemText.Text != Locale.Text(TextVal))
		{
			ItemText.Text = Locale.Text(TextVal);
			ScaleBg();
			Rotate();
		}
	}
	
	private void ScaleBg()
	{
		Vector3 bgPos = TextBg.transform.position;
		bgPos.x = TextHolder.renderer.bounds.center.x;
		TextBg.transform.position = bgPos;
		
		Vector3 bgScale = TextBg.transform.localScale;
		bgScale.x = (TextHolder.renderer.bounds.max.x - TextHolder.transform.position.x)/bgScaleFactor;
		TextBg.transform.localScale = bgScale;
		
		//HACK
		if(SpecialMinLength != 0 && ItemText.Text.Length >= SpecialMinLength)
		{
			Vector3 newPos = transform.position;
			newPos.x -= SpecialLengthOffset;
			transform.position = newPos;
		}
	}
	
	private void Rotate()
	{
		transform.Rotate(0, 0, UnityEngine.Random.Range(-RotationRange, RotationRange));
	}
}
