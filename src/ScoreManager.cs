/*
 * Draws the score as a row of digit textures, indexing numbers by each decimal digit, so numbers
 * needs ten entries in order from 0 to 9. While playing, it draws the live score near the top
 * centre. Once the round is over, it saves a new best to PlayerPrefs and draws the score and the
 * best score beside the screen positions of scoreText and bestText.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public Texture2D[] numbers;
	public int score;
	public int bestScore;
	private string myStringScore;
	public int textureDimension;
	public Transform scoreText;
	public Transform bestText;
	// Use this for initialization
	void Start () {
		bestScore = PlayerPrefs.GetInt("bestScore");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){

		if(GameManager.playerController.gameState == PlayerController.GameState.start){
		textureDimension = Screen.width / 10;
		// For example, a screen 800 px wide gives 80 px digits starting at x 346.7, so a score of
		// 12 draws at x 346.7 and 426.7, y 160.
		float startingPosX = Screen.width / 2 - textureDimension/1.5f;
		myStringScore = score.ToString();
		for (int i =0;i < myStringScore.Length;i++) {
			GUI.DrawTexture(new Rect(startingPosX + i*textureDimension ,textureDimension*2,textureDimension,textureDimension),numbers[int.Parse(myStringScore[i].ToString())]);
		}
		}
		if(GameManager.playerController.gameState == PlayerController.GameState.over){
			if(score > bestScore){
				bestScore = score;
				PlayerPrefs.SetInt("bestScore",bestScore);
			}
			string myBestScore = bestScore.ToString();
			textureDimension = Screen.width/5;
			myStringScore = score.ToString();
			Vector3 scorePos = 	Camera.main.WorldToScreenPoint(scoreText.position);
			Vector3 bestScorepos = Camera.main.WorldToScreenPoint(bestText.position);
			 
			for (int i =0;i < myStringScore.Length;i++) {
				GUI.DrawTexture(new Rect(scorePos.x + i*textureDimension/2 ,textureDimension*2.8f,textureDimension/2,textureDimension/2),numbers[int.Parse(myStringScore[i].ToString())]);
			}
			for (int i =0;i < myBestScore.Length;i++) {
				GUI.DrawTexture(new Rect(bestScorepos.x + i*textureDimension/2 ,textureDimension*2.8f,textureDimension/2,textureDimension/2),numbers[int.Parse(myBestScore[i].ToString())]);
			}
		}
	}
}
