using UnityEngine;

/// <summary>
/// Rider shop: shows prices and total coins and unlocks riders 2 and 3 by storing 0 in prefs.
/// </summary>
public class BuyRider : MonoBehaviour {

	public static BuyRider _instance;

	//Public variables
	public TextMesh tmTotalCoins;

	//Rider2 and 3
	public TextMesh tmRiderCoins2;
	public TextMesh tmRiderCoins3;

	public GameObject goLock2;
	public GameObject goLock3;
	public GameObject goCoin2;
	public GameObject goCoin3;

	public bool isRider2 = false;
	public bool isRider3 = false;

	//Private Variables
	private TweenRiders tweenRiders;

	//Change according to prefs if needed

	public int Rider2Value = 5000;
	public int Rider3Value = 10000;

	private void Awake() {
		
		_instance = this;
		tweenRiders = GetComponent<TweenRiders>();
		
		CheckRiders();

		//Set text
		tmTotalCoins.text = "" + PlayerPrefs.GetInt("coins", 0);
		tmRiderCoins2.text = "" + Rider2Value;
		tmRiderCoins3.text = "" + Rider3Value;
	}

	//Checks which riders are unlocked in Prefs
	private void CheckRiders() {
		
		// The default 1 means locked, so a fresh install has only rider 1.
		int rider2Pref = PlayerPrefs.GetInt("isRider2", 1);
		int rider3Pref = PlayerPrefs.GetInt("isRider3", 1);

		//A rider is unlocked when stored as 0
		if(rider2Pref == 0) {

			isRider2 = true;
		}
		else {
			isRider2 = false;
		}

		if(rider3Pref == 0) {

			isRider3 = true;
		}
		else {
			isRider3 = false;
		}

		//Hide the coin and lock of unlocked riders
		if(isRider2) {
			goCoin2.SetActive(false);
			goLock2.SetActive(false);
		}
		if(isRider3) {
			goCoin3.SetActive(false);
			goLock3.SetActive(false);
		}

		//Update the total coins
		tmTotalCoins.text = "" + PlayerPrefs.GetInt("coins", 0);
	}

	//Unlock Rider
	public void UnlockRider(int which) {

		// Only 2 and 3 are handled; other values change nothing but still refresh the display.
		switch (which) {

		case 2:
			PlayerPrefs.SetInt("isRider2", 0);
			break;
		
		case 3:
			PlayerPrefs.SetInt("isRider3", 0);
			break;
		}

		//Check riders
		CheckRiders();
	}
	
	
}
