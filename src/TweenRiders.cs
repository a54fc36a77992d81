/*
 * Runs the rider selection carousel: MoveLeft and MoveRight rotate goRiders by one, and Idle
 * tweens each slot to its stored scale, x, z and alpha. The rider in slot 1 is the selected one.
 * The last character of its name gives its number, which decides which coin price marker shows.
 * GetRiderToEquip saves the selected rider's name under the Rider preference. If that rider is
 * still locked, it first pays for it from the coins preference through BuyRider.
 */
using UnityEngine;

public class TweenRiders : MonoBehaviour {

	public iTween.EaseType transition;
	static iTween.EaseType staticTween;

	public GameObject[] goRiders;
	static GameObject[] goRidersStatic;
	static int maxPos;

	GameObject goLeftButton, goRightButton;

	public float[] scale, posX, posZ, alpha;

	public GameObject[] goCoin;

	void Start ()
	{
		maxPos = goRiders.Length;
		goRidersStatic = goRiders;
		goLeftButton = GameObject.Find (Literals.NAME_BUTTON_LEFT_RIDER);
		goRightButton = GameObject.Find (Literals.NAME_BUTTON_RIGHT_RIDER);
		Idle ();
	}

	void Idle ()
	{
		for (int i = 0; i < goRiders.Length; i++) {
			iTween.ScaleTo(goRiders[i], new Vector3(scale[i], scale[i], 1f), 0.5f);
			iTween.MoveTo (goRiders [i], iTween.Hash ("x", posX[i], "z", posZ[i], "time", 0.5f));
			iTween.FadeTo(goRiders[i], alpha[i], 0.5f);
		}

		int which = GetRiderOnZero ();
		// Rider 1 hides both coin markers. Rider 2 shows marker 0 and rider 3 shows marker 2, but
		// only while still locked; an owned rider leaves the markers as they were.
		switch (which) {
		case 2:
			if (!BuyRider._instance.isRider2) {
				goCoin[2].SetActive(false);
				goCoin[0].SetActive(true);
			}
			break;
		case 1:
			goCoin[0].SetActive(false);
			goCoin[2].SetActive(false);
			break;
		case 3:
			if (!BuyRider._instance.isRider3) {
				goCoin[0].SetActive(false);
				goCoin[2].SetActive (true);
			}
			break;
		default:
			break;
		}
	}

	static int movePos = 2;

	public void MoveLeft ()
	{
		// Copy-then-shift rotation: [A,B,C] becomes [B,C,A].
		GameObject[] tempRiders = new GameObject[goRiders.Length];
		for (int i = 0; i < goRiders.Length; i++) {
			tempRiders[i] = goRiders[i];
		}
		
		GameObject temp = tempRiders [0];
		for (int i = 0; i < tempRiders.Length; i++) {
			if (i != tempRiders.Length-1) {
				goRiders [i] = tempRiders [i + 1];
			} else {
				goRiders[i] = temp;
			}
		}
		Idle ();
	}

	public void MoveRight ()
	{
		GameObject[] tempRiders = new GameObject[goRiders.Length];
		for (int i = 0; i < goRiders.Length; i++) {
			tempRiders[i] = goRiders[i];
		}
		
		// Index 2 is fixed, so this rotation works on exactly three riders: [A,B,C] becomes
		// [C,A,B].
		GameObject temp = tempRiders [2];
		for (int i = 0; i < tempRiders.Length; i++) {
			if (i != 2) {
				goRiders[i+1] = tempRiders[i];
			} else {
				goRiders[0] = temp;
			}
		}
		Idle ();
	}

	int GetRiderOnZero ()
	{
		print ("on zero " + goRiders [1].name.Substring (goRiders [1].name.Length - 1, 1));
		// A name ending in 2 gives 2. int.Parse throws if the final character is not a digit.
		int whichSelected = int.Parse (goRiders [1].name.Substring (goRiders [1].name.Length - 1, 1));
		return whichSelected;
	}

	public bool GetRiderToEquip ()
	{
		bool value = false;
		foreach (GameObject rider in goRiders) {
			// Only a rider whose current z is exactly 1 is considered. Case 1 saves that rider's
			// name, while cases 2 and 3 save the name in slot 1. If no rider sits at z 1, the
			// result is false.
			if (rider.transform.position.z == 1f) {
				int id = GetRiderOnZero();
				switch (id)
				{
				case 1:
					PlayerPrefs.SetString("Rider", rider.name);
					return true;
				case 2:
					value = CheckRider (2);
					break;
				case 3:
					value = CheckRider (3);
					break;
				}
			}

		}
		return value;
	}

	bool CheckRider (int which)
	{
		switch (which) {
		case 2:
			if (BuyRider._instance.isRider2) {
				PlayerPrefs.SetString("Rider", goRiders[1].name);
				return true;
			} else {
				int coins = PlayerPrefs.GetInt ("coins", 0);
				// Buying deducts the price from the stored coins and unlocks the rider before
				// equipping it. For example, 500 coins and a price of 300 leaves 200.
				if (coins >= BuyRider._instance.Rider2Value) {
					PlayerPrefs.SetString ("Rider", goRiders [1].name);
					PlayerPrefs.SetInt ("coins", coins - BuyRider._instance.Rider2Value);
					BuyRider._instance.UnlockRider (2);
					return true;
				} else {
					// Without enough coins nothing is saved or deducted, and an Android toast is
					// shown instead.
					EtceteraAndroid.showToast ("Don't have enough coins!", true);
					return false;
				}
			}
		case 3:
			if (BuyRider._instance.isRider3) {
				PlayerPrefs.SetString("Rider", goRiders[1].name);
				return true;
			} else {
				int coins = PlayerPrefs.GetInt ("coins", 0);
				if (coins >= BuyRider._instance.Rider3Value) {
					PlayerPrefs.SetString ("Rider", goRiders [1].name);
					PlayerPrefs.SetInt ("coins", coins - BuyRider._instance.Rider3Value);
					BuyRider._instance.UnlockRider (3);
					return true;
				} else {
					EtceteraAndroid.showToast ("Don't have enough coins!", true);
					return false;
				}
			}
		default:
			return false;
		}
	}
}
