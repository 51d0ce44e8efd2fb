/*
 * On Start, sets the textures of the action and back prompt materials: index 0 of each array when
 * InputManager reports a controller, index 1 otherwise. Every renderer using these materials shows
 * the change.
 */
using UnityEngine;

public class PromptMatAssign : MonoBehaviour {

	public Material ActionMaterial;
	public Material BackMaterial;
	public Texture2D[] GoTextures;
	public Texture2D[] BackTextures;
	
	void Start () {
	
		if(InputManager.Instance.haveController())
		{
			ActionMaterial.mainTexture = GoTextures[0];
			BackMaterial.mainTexture = BackTextures[0];
		}
		else
		{
			ActionMaterial.mainTexture = GoTextures[1];
			BackMaterial.mainTexture = BackTextures[1];
		}
	}
}
