using UnityEngine;

/// <summary>
/// Plays one-shot sound effects; other scripts reach it through GameManager.audioManager, so it
/// must sit on the GameManager object.
/// </summary>
public class AudioManager : MonoBehaviour {
	public AudioSource audioSource;
	public AudioClip balti;
	public AudioClip hurt;
	public AudioClip steam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayWaterOver(){
		audioSource.PlayOneShot(balti,1f);
	}
	public void playHurt(){
		audioSource.PlayOneShot(hurt,1f);
	}
	public void playSteam(){
		audioSource.PlayOneShot(steam,1f);
	}
}
