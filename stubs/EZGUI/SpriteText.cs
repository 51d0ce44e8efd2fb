// Stand-in for SpriteManager 2 / EZ GUI's SpriteText (the UI kit is not available here).
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	// Height of one line, and width of one character, in world units.
	public float characterSize = 1f;
	[SerializeField] string text = "";

	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			FitBounds();
		}
	}

	void Awake()
	{
		FitBounds();
	}

	/// <summary>
	/// The text mesh follows the text: as wide as its longest line, one character size tall a line.
	/// </summary>
	void FitBounds()
	{
		Renderer textRenderer = GetComponent<Renderer>();
		if (textRenderer == null)
		{
			textRenderer = gameObject.AddComponent<MeshRenderer>();
		}
		string[] lines = text.Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Mathf.Max(longest, line.Length);
		}
		textRenderer.boundsSize = new Vector3(characterSize * longest, characterSize * lines.Length, textRenderer.boundsSize.z);
	}
}
