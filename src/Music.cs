using System.Collections;
using UnityEngine;

//	This class controls the music. I use it to play the intro and loop properly, and the outro at the end of a game.

//	REQUIRE AUDIO SOURCE
[RequireComponent(typeof(AudioSource))]
public class Music : MonoBehaviour
{
	public AudioClip intro;
	public AudioClip loop;
	public AudioClip outro;

	//	When object with this script is called on awake.
	void Awake ()
	{
		audio.clip = outro;
		audio.clip = loop;
		// Only the last assignment stays, so the clip is intro after Awake.
		audio.clip = intro;
	}

	//	Called on first frame.
	public void Start()
	{
		StartCoroutine (PlayFromTheIntro ());
	}

	//	Plays intro, then loop, then loop.
	public IEnumerator PlayFromTheIntro()
	{
		audio.loop = false;
		audio.clip = intro;
		audio.Play ();

		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the switch to the loop is
		// delayed.
		yield return new WaitForSeconds (audio.clip.length);
		
		audio.loop = true;
		audio.clip = loop;
		audio.Play ();
	}

	//	Play outro.
	public void CutToTheOutro()
	{
		// loop is cleared so the outro plays once. Score waits for its length before loading the
		// menu.
		audio.loop = false;
		audio.clip = outro;
		audio.Play ();
	}
}
