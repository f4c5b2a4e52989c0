/*
 * Plays each texture in tex in turn as a full-screen splash whose opacity, fader, is stepped by
 * coroutines and drawn in OnGUI. Each splash fades out, back in, out again after obj's sprite is
 * swapped to spr, and then in once more while the main menu scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class fader1 : MonoBehaviour {
	public Texture2D[] tex;
	public float faderSpeed;
	private float fader;
	Texture2D splash;
	public Sprite spr;
	public GameObject obj;
	IEnumerator Start(){
		
		for (int i = 0; i < tex.Length; i++) {
			yield return StartCoroutine(FadeSplash(tex[i]));
		}
		splash = null;
	}
	IEnumerator LoadMainMenu(){
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("MainMenu");
	}
	IEnumerator FadeSplash(Texture2D pSplash ){
		
		fader = 1.0f;
		splash = pSplash;
		
		while(fader>0){
			yield return null;
			fader-=Time.deltaTime*faderSpeed;
		}
		yield return new WaitForSeconds(1.5f);
		fader =0;
		splash = pSplash;
		
		while(fader<1){
				yield return null;
				fader+=Time.deltaTime*faderSpeed;
		}
		fader =1;
		yield return new WaitForSeconds(1.5f);
		// The swap happens while fader is 1, so it is hidden under the fully opaque overlay.
		obj.GetComponent<SpriteRenderer>().sprite = spr;
		while(fader>0){
			yield return null;
			fader-=Time.deltaTime*faderSpeed;
		}
		yield return new WaitForSeconds(5f);
		fader =0;
		splash = pSplash;
		
		// fader climbs far past full alpha, which works as a long hold; LoadMainMenu is restarted every
		// frame, so several scene loads may queue.
		while(fader<200){
			yield return null;
			fader+=Time.deltaTime*faderSpeed;
			StartCoroutine("LoadMainMenu");
		}
	}	
	void OnGUI(){
		if(splash!=null){
			// The black tint draws the texture as a dark overlay whose opacity is fader.
			GUI.color = new Color(0,0,0,fader);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),splash);
			GUI.color = new Color(0,0,0,1);
			
		}
	}
}
