/*
 * Fills in the game-over screen: it hides the HUD, shows this run's score and coins, adds the
 * coins to the saved total and updates the saved best score. Awake plays the game-over clip
 * through the AudioManager singleton. Start hides the parents that hold spawned powers and
 * obstacles, and a coroutine slides the screen to the origin after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	TweenHUD tweenHud;
	public TextMesh tmScore;
	public TextMesh tmCoins;
	public TextMesh tmBest;
	ScoreManager scoreManager;

	void Awake () {
		tweenHud = FindObjectOfType<TweenHUD>();
		scoreManager = FindObjectOfType<ScoreManager>();
		AudioManager._instance.PlayGameOver();
	}
	void Start () {
		tweenHud.Off();
		StartCoroutine(iStart());
		SetScore();
		HideStuff();
	}
	void HideStuff(){
		PowerManager._instance.goParentPower.SetActive(false);
		ObstacleManager._instance.goParentObject.SetActive(false);
	}
	void SetScore(){
		tmScore.text = string.Empty+scoreManager.score;
		// Saved coins build up across runs: 30 stored plus 12 collected stores 42, while the
		// screen shows only the 12.
		int currentCoins = PlayerPrefs.GetInt("coins",0);
		currentCoins += scoreManager.coins;
		PlayerPrefs.SetInt("coins", currentCoins);
		tmCoins.text = string.Empty+scoreManager.coins;
		if(PlayerPrefs.GetInt(Literals.PREF_BEST,0) < scoreManager.score){
			PlayerPrefs.SetInt(Literals.PREF_BEST,scoreManager.score);
			tmBest.text = string.Empty+scoreManager.score;
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => {
				Debug.Log("success is "+success);
				// The report waits for sign-in to succeed, since one sent before it fails.
				if(success){
					Social.ReportScore(scoreManager.score,"YOUR_LEADERBOARD_ID",(bool reported)=>{
						Debug.Log("score success is "+reported);
					});
				}
			});
		} else {
			tmBest.text = string.Empty+PlayerPrefs.GetInt(Literals.PREF_BEST,0);
		}
	}
	IEnumerator iStart(){
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(gameObject,Vector3.zero,1.0f);
	}
}
