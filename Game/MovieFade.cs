/*
 * Fades this object's material alpha with iTween. FadeDown waits one second, then fades to
 * transparent over 0.2 seconds. FadeUp starts at once and fades to opaque over 0.2 seconds.
 * HideFade sets alpha to zero instantly.
 */
using UnityEngine;
using System.Collections;

public class MovieFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void FadeDown(){
		
		Hashtable ht = new Hashtable();
	
                ht.Add("alpha", 0.0f);
                ht.Add("delay", 1.0f);
                ht.Add("easetype", iTween.EaseType.easeOutQuad);
                ht.Add("time", 0.2f);
               
               iTween.FadeTo(this.gameObject, ht);
	}
	
	public void FadeUp(){
		
		Hashtable ht = new Hashtable();
	
                ht.Add("alpha", 1.0f);
                ht.Add("easetype", iTween.EaseType.easeOutQuad);
                ht.Add("time", 0.2f);
               
               iTween.FadeTo(this.gameObject, ht);
	}
	
	public void HideFade(){
		renderer.material.SetColor("_Color", new Color( 1,1,1,0));
	}
	
}
