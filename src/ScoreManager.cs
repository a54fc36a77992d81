using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager _instance;
	public TextMesh tmScore;
	public TextMesh tmCoins;

	public int score{get;set;}
	public int coins{get;set;}
	float timePlayed;
	void Awake(){
		_instance = this;
	}
	void Start () {
		score = 0;
	}

	void Update () {
		if(!Literals.boolPaused){
			// Score is whole seconds played since the level loaded; paused time is not counted.
			timePlayed += Time.deltaTime;
			score = (int)timePlayed;
			tmScore.text = string.Empty+score;
		}
	}
	/// <summary>
	/// Raises this run's coins by one; the stored total is updated only at game over.
	/// </summary>
	public void AddCoins(){
		coins++;
		tmCoins.text = string.Empty+coins;
	}
}
