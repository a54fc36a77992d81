/*
 * Keeps this object alive across scene loads, from Start onward.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}
}
