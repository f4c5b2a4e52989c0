using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static handles filled in Start; scripts using them before then would see null.
	/// </summary>
	public static PlayerController playerController;
	public static ButtonHandler buttonHandler;
	public static ScoreManager scoreManager;
	public static AudioManager audioManager;
	// Use this for initialization
	void Start () {
		// Needs an object named exactly Player carrying a PlayerController.
		playerController=GameObject.Find("Player").GetComponent<PlayerController>();
		scoreManager = gameObject.GetComponent<ScoreManager>();
		audioManager = gameObject.GetComponent<AudioManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
