// Stand-in for EZ GUI's UISlider, UIStateToggleBtn and UIProgressBar controls (the UI kit is not available here).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float _value;

	// The knob's place along the bar, 0..1.
	public float Value
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}

public class UIStateToggleBtn : MonoBehaviour
{
	[SerializeField] int _state;

	// The state the button shows now.
	public int StateNum
	{
		get { return _state; }
	}

	public void SetToggleState(int s)
	{
		_state = s;
	}
}

public class UIProgressBar : MonoBehaviour
{
	// Full width of the bar in world units (SpriteRoot.width).
	public float width;
	[SerializeField] float _value;

	// The filled part of the bar, 0..1.
	public float Value
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}
