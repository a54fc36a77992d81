/*
 * Plays the game's sound effects through three AudioSources, and other scripts reach it through
 * the static _instance that Awake sets. Coin, hit, sword and power share the object's own source,
 * movement sounds use the first child's source, and the game-over clip goes to the second child's,
 * so sounds on different sources can overlap. Each Play method swaps the clip on its source, which
 * cuts off whatever that source was playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager _instance;
	public AudioClip clipButton;
	public AudioClip clipSword;
	public AudioClip clipJump;
	public AudioClip clipRun;
	public AudioClip clipPower;
	public AudioClip clipThunder;
	public AudioClip clipCoin;
	public AudioClip clipHit;
	public AudioClip clipDie;
	public AudioClip clipDash;
	public AudioClip clipGameOver;
	AudioSource myAudioSource;
	AudioSource childAudioSource;
	AudioSource bgAudioSource;
	void Awake(){
		_instance = this;
		myAudioSource = gameObject.GetComponent<AudioSource>();
		// Depends on child order: child 0 must carry the movement source and child 1 the
		// background source.
		childAudioSource = transform.GetChild(0).GetComponent<AudioSource>();
		bgAudioSource = transform.GetChild(1).GetComponent<AudioSource>();
	}
	public void PlayCoin(){
		myAudioSource.clip = clipCoin;
		myAudioSource.Play();
	}
	public void PlayGameOver(){
		bgAudioSource.clip = clipGameOver;
		bgAudioSource.Play();
	}
	public void PlayHit(){
		myAudioSource.clip = clipHit;
		myAudioSource.Play();
	}
	public void PlayDie(){
		childAudioSource.clip = clipDie;
		childAudioSource.loop = false;
		childAudioSource.Play();
	}
	public void PlaySword(){
		myAudioSource.clip = clipSword;
		myAudioSource.Play();
	}
	public void PlayJump(){
		childAudioSource.clip = clipJump;
		childAudioSource.loop = true;
		childAudioSource.Play();
	}
	public void PlayRun(){
		childAudioSource.clip = clipRun;
		childAudioSource.loop = true;
		childAudioSource.Play();
	}
	public void PlayDash(){
		childAudioSource.clip = clipDash;
		childAudioSource.loop = false;
		childAudioSource.Play();
	}
	public void PlayPower(){
		myAudioSource.clip = clipPower;
		myAudioSource.Play();
	}
}
