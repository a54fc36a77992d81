/*
 * Shakes a transform in place: Update offsets it from the local position saved in OnEnable by a
 * random point within shakeAmount while shake counts down, and restores that position once shake
 * reaches zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Transform camTransform;
	public float shake;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	Vector3 originalPos;

	private void Awake()
	{
		if(camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}	
	}

	private void OnEnable()
	{
		// The rest position is captured on each enable, so the transform should be at rest
		// whenever the component is enabled.
		originalPos = camTransform.localPosition;
	}

	private void Update()
	{
		if(shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// shake works as seconds left when decreaseFactor is 1; for example, a shake of 0.5
			// lasts about half a second.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
