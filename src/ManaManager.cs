/*
 * Keeps mana clamped to 0 to 100 and tweens goMana's x scale to that value over one second; at 0
 * it turns off the player's dash.
 */
using UnityEngine;

public class ManaManager : MonoBehaviour {

	public GameObject goMana;
	private MyPlayer player;
	public float mana = 100.0f;
	void Awake(){
		player = FindObjectOfType<MyPlayer>();
	}
	// Use this for initialization
	void Start () {
		mana = 100;
	}
	
	public void AddMana(float val){
		mana+=val;
		if(mana>100.0f){
			mana=100;
		}
		if(mana<0){
			mana = 0;
		}
		SetMana();
	}
	private void SetMana(){
		if(mana>=0){
			iTween.ScaleTo(goMana,iTween.Hash("x",mana,"time",1.0f));
		}
		if(mana==0){
			player.canDash = false;
		}
	}
}
