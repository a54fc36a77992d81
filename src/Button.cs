using UnityEngine;
using System.Collections;

/// <summary>
/// A tappable collider tagged Button; methodName names the EventListner coroutine a tap starts.
/// </summary>
public class Button : MonoBehaviour {

	public string methodName = string.Empty;

	//Pressed look
	public Texture texturePressed;
	private Texture textureNormal;

	private void Awake() {

		textureNormal = renderer.material.mainTexture;
	}

	//Shows the pressed texture, and the normal one back shortly after
	public void ChangeTexture() {

		renderer.material.mainTexture = texturePressed;
		StartCoroutine(Release());
	}

	IEnumerator Release() {

		yield return new WaitForSeconds(0.1f);
		renderer.material.mainTexture = textureNormal;
	}
}
