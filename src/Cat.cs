using UnityEngine;
using System.Collections;

/// <summary>
/// Cat player. Catching the mouse scores -1, and the attack button gives a timed speed multiplier.
/// </summary>
public class Cat : MonoBehaviour {

	//	Variables

	private Score score;

	public float speedBurstCooldown = 5f;					// Time between speed bursts
	public float speedBurstCooldownTime = 5f;				// Time between bursts.
	public float speedBurstTime = 0.5f;						// Time for the burst to last.
	public float speedBurstForce = 2f;						// Multiplier for the speed.
	public bool allowSpeedBurst = true;						// Allow speed burst.
	public GameObject deathParticle;						// Particles for cat
	public AudioClip[] burstClips;							// Audio clip for burst.
	public AudioClip[] scoreClips;							// Audio clip for score.

	private Controls controls;								// Controls.

	//	Initialization

	void Awake()
	{
		controls = gameObject.GetComponent<Controls>();		// Player controls

		// The re-lookup below covers the case where this reference is a duplicate Score that
		// destroyed itself.
		score = GameObject.Find ("Score").GetComponent<Score> (); 
	}

	//	Called when player touches another object

	void OnTriggerEnter(Collider other)
	{
	
		if (other.name == "playerMouse") {

				Vector3 pos = other.transform.position;
				pos.y += 1.5f;

				// Only one particle instance with this name exists at a time. A catch while it
				// still exists spawns no new particles.
				if (!GameObject.Find("deathParticleInstance")) 
				{
					GameObject instance = (GameObject)Instantiate (deathParticle, pos, other.transform.rotation);
					instance.name = "deathParticleInstance";

				}
			
				Destroy (other.gameObject);

				// Random.Range with ints excludes the upper bound. scoreClips must hold at least
				// one clip or indexing fails.
				audio.clip = scoreClips[Random.Range(0, scoreClips.Length)];
				audio.Play();

				if (!score)
				{
					score = GameObject.Find ("Score").GetComponent<Score>(); // Load the score script to be able to add to score.
				}

				// Negative amounts count as cat points in Score.
				score.AddToScore(-1);
		} 
	} 

	//	Update is called once per frame

	void Update()
	{
		// allowSpeedBurst stays false from the start of a burst until its cooldown ends, so
		// holding or repeating the button does not stack bursts.
		if (Input.GetButtonDown (controls.attack) && allowSpeedBurst) 										// Speed burst!
		{
					StartCoroutine(SpeedBurst());									// Start speed burst coroutine.
		}

		// This value only drives the HUD bar. It counts down to 0, and any overshoot below 0 is
		// clamped.
		if (speedBurstCooldownTime > 0f)																	// If the cooldown is above 0.
			speedBurstCooldownTime -= Time.deltaTime;														// Decrease with delta time.
		else if (speedBurstCooldownTime < 0f)																// Else below 0.
			speedBurstCooldownTime = 0f;																	// Set to 0f.
	}

	//	Setting attribute with functions so to be able to use coroutines outside of this class.

	public void SetSpeedBurstCooldownTime(float time)
	{
		speedBurstCooldownTime = time;
	}

	//	Speed burst force once

	public IEnumerator SpeedBurst()
	{
		audio.clip = burstClips[Random.Range(0, burstClips.Length)];
		audio.Play();

		allowSpeedBurst = false;														// We are using the burst so setting allowSpeedBurst to false.
		float keepForceMultiplier = controls.speed;										// Store the force multiplier so we can reset it later.

		controls.speed = keepForceMultiplier * speedBurstForce;							// This is the speed burst, multiplies the force in this direction.
		yield return new WaitForSeconds (speedBurstTime); 								// Waiting for the burst time to end.
		// The HUD bar starts only after the burst ends. Total lockout is speedBurstTime +
		// speedBurstCooldown, e.g. 0.5 + 5 = 5.5 seconds.
		speedBurstCooldownTime = speedBurstCooldown;									// Setting to the cooldown to start health display.
		// Restores the value saved before the burst. Any other change made to speed during the
		// burst is overwritten.
		controls.speed = keepForceMultiplier;											// Setting the speed back to what it was before the burst.
		yield return new WaitForSeconds (speedBurstCooldown);							// Waiting for the cooldown to end.
		allowSpeedBurst = true;															// After the cooldown is over we set allowSpeedBurst.
	}
}
