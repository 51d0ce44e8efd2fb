/*
 * A zone header in the high score list. setMaterialId picks the background and header materials by
 * zone index, so both arrays need an entry for each zone. populateTitleField sets the header text.
 */
using UnityEngine;

public class HighScoreZoneTitle : MonoBehaviour {
	
	public SpriteText titleField;
	public Renderer bgRenderer;
	public Material[] bgMaterial;
	public Material[] headerMaterial;
	
	public void setMaterialId(int matId)
	{
		bgRenderer.sharedMaterial = bgMaterial[matId];
		titleField.gameObject.renderer.sharedMaterial = headerMaterial[matId];
	}
	
	public void populateTitleField(string zoneTitle)
	{
		titleField.Text = zoneTitle;
	}	
}
