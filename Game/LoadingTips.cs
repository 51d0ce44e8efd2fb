/*
 * Shows a loading tip: SetTip stores the Locale key and writes its localized text.
 */
using UnityEngine;

public class LoadingTips : MonoBehaviour
{
	public GameObject TextBg;
	public GameObject TextHolder;
    public SpriteText ItemText;	
	
	public float RotationRange;
    
    Locale.L _tip;
    
    public void SetTip( Locale.L tip )
    {
        _tip = tip;
        
        ItemText.Text = Locale.Text( _tip );
    }
}
