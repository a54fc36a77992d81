using UnityEngine;

public class TweenEffect : MonoBehaviour {

	//To show the life, coin and mana dance to bars
	public Transform MoveTo;
	public enum EffectType {
		NONE,
		MANA,
		HEALTH,
		COIN
	}
	
	public EffectType effectType;

	/// <summary>
	/// Flies a pickup effect to its heads-up bar and destroys itself when the tween completes.
	/// </summary>
	private void Start () {

		switch(effectType) {

		// Needs scene objects named coinF, HealthbarF and ManabarF; with NONE, MoveTo stays unset
		// and the tween line fails.
		case EffectType.COIN:
			MoveTo = GameObject.Find("coinF").transform;
			break;
		
		case EffectType.HEALTH:
			MoveTo = GameObject.Find("HealthbarF").transform;
			break;
		
		case EffectType.MANA:

			MoveTo = GameObject.Find("ManabarF").transform;
			break;
		}

		//Easy tween animation moves it to position - and destroy itself
		iTween.MoveTo (gameObject, iTween.Hash ("x", MoveTo.position.x, "y", MoveTo.position.y, "time", 1.5f, "oncomplete", "DestroyMe"));
		
	}
	
	void DestroyMe() {
		
		Destroy (gameObject);
	}
}
