/*
 * Gives a clickable object press feedback and an action picked by whichever flag is set on it.
 * OnMouseDown shrinks the object to 0.8 of its x and y scale and plays the click sound. OnMouseUp
 * grows it by 1.25, which returns it to its first size (0.8 × 1.25 = 1), then reloads the current
 * scene, quits, loads scene 2 or 1, or opens a web page. The flags are tested in a fixed order, so
 * if several are set only the first one acts.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {
	public bool b_exit;
	public bool b_replay;
	public bool b_play;
	public bool b_home;
	public bool b_more;
	public bool b_donate;
	public AudioSource audioSource;
	public AudioClip click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(b_replay){
			// Only x and y are scaled; the Vector2 cast gives a z of 0 when assigned back to
			// localScale.
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
		else if(b_exit){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
		else if(b_play){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
		else if(b_home){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
		else if(b_more){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
		else if(b_donate){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*0.8f;
			audioSource.PlayOneShot(click,1f);
		}
	}
	void OnMouseUp(){
		if(b_replay){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(b_exit){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			Application.Quit();
		}
		else if(b_play){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			 Application.LoadLevel(2);
		}
		else if(b_home){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			Application.LoadLevel(1);
		}
		else if(b_more){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		else if(b_donate){
			gameObject.transform.localScale = (Vector2)gameObject.transform.localScale*1.25f;
			Application.OpenURL("http://www.alsa.org/donate/");
		}
	}
}
