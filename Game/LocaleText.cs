/*
 * Keeps a sprite label matching the current locale string, rewriting it and adding another random
 * tilt whenever they differ.
 */
using UnityEngine;
using System;

public class LocaleText : MonoBehaviour 
{	
	public SpriteText ItemText;
	public Locale.L TextVal;
	public float RotationRange;
	
	private void LateUpdate()
	{
		if(ItemText.Text != Locale.Text(TextVal))
		{
			ItemText.Text = Locale.Text(TextVal);
			Rotate();
		}
	}
	
	private void Rotate()
	{
		transform.Rotate(0, 0, UnityEngine.Random.Range(-RotationRange, RotationRange));
	}
}
