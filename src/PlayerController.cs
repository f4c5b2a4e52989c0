/*
 * Runs a round-based game where an empty bucket and an ice bucket slide in on opposite sides and
 * the player taps the side holding ice. StartGame waits one second, places the first pair and
 * starts a timer bar animation; Update reads taps only while the state is start. A correct tap
 * scores, rewinds the bar and brings a new pair; a tap on the empty bucket, or the bar reaching
 * 3.92 seconds, ends the round. canClick is cleared after each tap and set again by MoveBucket
 * once a bucket finishes sliding, so taps during the slide are ignored.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	public GameObject bct_L_empty;
	public GameObject bct_L_ice;
	public GameObject bct_R_empty;
	public GameObject bct_R_ice;
	public Vector2 pos_bct_L_empty;
	public Vector2 pos_bct_L_ice;
	public Vector2 pos_bct_R_empty;
	public Vector2 pos_bct_R_ice;
	public bool clickLeft;
	public bool iceLeft;
	public Transform bar;
	public Transform replayButton;
	public ParticleEmitter waterFall;
	public ParticleEmitter flame;
	public bool canClick;
	public Transform gameOver;
	public enum GameState{ready,start,puse,over}
	private Animator anim;
	private Vector3 inputPos;
	public int rnd;
	public GameState gameState;
	// Use this for initialization
	void Start () {
		gameState = GameState.ready;
		StartCoroutine ("StartGame");
		anim = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
		if(gameState != GameState.start){
			return;
		}	
		GetClicks();
		if(bar.animation["BarAnimation"].time >= 3.92f){
			gameState = GameState.over;
			GameOver();
			StartCoroutine("GameOverAnimation");
		}
	}
	public void StartBucket(){
		// Random.Range with int bounds excludes the upper bound, so rnd is 0 or 1: 0 puts the
		// empty bucket left and ice right, 1 the reverse.
		rnd = Random.Range(0,2);
		StartCoroutine ("StopAnimation");
		if(rnd == 0){
			StartCoroutine(MoveBucket(bct_L_empty.transform,-1.5f,-2f,0.3f,false));
			StartCoroutine(MoveBucket(bct_R_ice.transform,1.5f,-2f,0.3f,false));
			iceLeft = false;
		}else{
			StartCoroutine(MoveBucket(bct_R_empty.transform,1.5f,-2f,0.3f,false));
			StartCoroutine(MoveBucket(bct_L_ice.transform,-1.5f,-2f,0.3f,false));
			iceLeft = true;
		}
	}
	void GetClicks(){
		if(Input.GetMouseButtonDown(0)){
			if(canClick){
				inputPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Taps right of world x = 0 count as right; anything else, including exactly 0,
				// counts as left.
				if(inputPos.x>0){
					clickLeft = false;
				}else{
					clickLeft = true;
				}
				// Snaps the current pair back to their stored start positions, so the next
				// MoveBucket slides in from there.
				if(rnd == 0){
					bct_L_empty.transform.position = pos_bct_L_empty;
					bct_R_ice.transform.position = pos_bct_R_ice;
				}else{
					bct_L_ice.transform.position = pos_bct_L_ice;
					bct_R_empty.transform.position = pos_bct_R_empty;
				}
				if(clickLeft){
					if(rnd == 0){
						waterFall.emit = true;
						flame.emit = true;
						anim.SetInteger("direction",1);
						Debug.Log("Left Click Empty");
						gameState = GameState.over;
						GameOver();
						StartCoroutine("GameOverAnimation");
						GameManager.audioManager.playSteam();
					}else{
						waterFall.emit = true;
						anim.SetInteger("direction",1);
						Debug.Log("Left Click ICe");
						GameManager.scoreManager.score ++;
						// Rewinds the timer by 0.7 s per correct tap; for example, a bar at 2.5 s
						// drops to 1.8 s.
						if(bar.animation["BarAnimation"].time>0){
							bar.animation["BarAnimation"].time-=0.7f;
						}
						StartBucket();
					}
				}else{
					if(rnd == 0){
						waterFall.emit = true;
						anim.SetInteger("direction",3);
						Debug.Log("Right Click Ice");
						GameManager.scoreManager.score ++;
						if(bar.animation["BarAnimation"].time>0){
							bar.animation["BarAnimation"].time-=0.7f;
						}
						StartBucket();
					}else{
						flame.emit = true;
						waterFall.emit = true;
						anim.SetInteger("direction",4);
						gameState = GameState.over;
						GameOver();
						StartCoroutine("GameOverAnimation");
						GameManager.audioManager.playSteam();
						Debug.Log("Right Click Empty");
					}
				}
				canClick = false;
				GameManager.audioManager.PlayWaterOver();
			}
		}
	}
	/// <summary>
	/// Started by both StartBucket and GameOver, so the water, the flame and the player pose reset
	/// 0.25 s later.
	/// </summary>
	public IEnumerator StopAnimation(){
		yield return new WaitForSeconds(0.25f);
		waterFall.emit = false;
		flame.emit = false;
		anim.SetInteger("direction",0);
	}
	public void GameOver(){
		StartCoroutine ("StopAnimation");
		bar.animation.Stop("BarAnimation");
	}
	IEnumerator StartGame(){
		yield return new WaitForSeconds(1f);
		StartBucket();
		gameState = GameState.start;
		bar.animation.Play ("BarAnimation");
	}
	IEnumerator GameOverAnimation(){
		GameManager.audioManager.playHurt();
		yield return new WaitForSeconds(0.3f);
		if(gameState == GameState.over){
			anim.SetInteger("direction",5);
		}
		yield return new WaitForSeconds(1f);
		gameOver.animation.Play ("gameOverIn");
	}
	IEnumerator MoveBucket(Transform bucketTransform, float endPosX,float endPosY, float time,bool hide){
		var i	 = 0.0f;
		// rate turns the duration into progress per second: a time of 0.3 gives about 3.33, so i
		// reaches 1 after roughly 0.3 s, and Lerp clamps any overshoot past 1 to the end position.
		var rate = 1.0f/time;
		Vector3 startPos = bucketTransform.localPosition;
		Vector3 endPos = new Vector3(endPosX,endPosY,bucketTransform.localPosition.z);
		while (i < 1.0) {
			i	+= Time.deltaTime * rate;
			bucketTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return 0;
		}
		canClick = true;
		if (hide) {
			bucketTransform.gameObject.SetActive(false);
		}
	}
}
