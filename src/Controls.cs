using UnityEngine;

// Put this class on an object that needs force applied to it based on user input. Disable it for AI.

[RequireComponent(typeof(Rigidbody), typeof(SphereCollider))] // The rigid body ensures forces can be applied, and the spherecollider  traps collisions properly.

public class Controls : MonoBehaviour {

	//	Variables

	[HideInInspector]
	public bool useXbox;											// Using xbox controls or keyboard.
	
	[HideInInspector]
	public string attack;											// Name of input for the speed booster.
	private string inputAxisH;										// Input for movement along the horizontal axis.
	private string inputAxisV;										// Input for movement along the vertical axis.
	private Vector3 moveDirection = Vector3.zero;					// Store input value.

	public GameObject model;										// The GameObject for the model.
	public Animation modelAnimation;								// Animation.
	public AnimationClip idle;										// Reference to the idle clip.
	public AnimationClip run;										// Reference to the run clip.

	public PlayerType playerType;									// What type of player.
	public enum PlayerType { Cat, Mouse }

	public float speed = 40f; 										// Player speed.
	public float rotationSpeed = 5f;								// Rotation speed for model.
	public float animationScale = 20f; 								// Animation scale divides the velocity magnitude by this amount, this is a magic number, that seems to work.
	public float runIdleThreshold = 0.5f;							// Whether player should use idle or run animation.
	private float ignoreRotationIfInputAxesAreBelow = 0.2f;			// Ignore rotation if any axis input is less than this amount. This is to stop the little jolt when no keys are pressed.

	//	First frame, set defaults.

	void Start()
	{
		// GetInt returns 0 when the key has never been saved, so keyboard is the default.
		if (PlayerPrefs.GetInt ("useXboxControls") == 1) {
			useXbox = true;
		} else {
			useXbox = false;
		}


		if (!model) 													// If there's no model set...
		{ 																// Debug warning.
			Debug.LogWarning("No model is not set in the editor. Using the first child with a mesh.");
			model = gameObject.GetComponentInChildren(typeof(MeshFilter)).gameObject; // Use that mesh.
		}
		
		if (!modelAnimation) 											// If no animation is set...
		{																// Warning.
			Debug.LogWarning("No animation is not set in the editor. Using that of the model.");
			modelAnimation = model.animation; 							// Animation for the model.
		}

		// These axis and button names must exist in the Input Manager, or GetAxis and
		// GetButtonDown throw at runtime.
		if (playerType == PlayerType.Mouse) 							// If the player is the mouse, assign axis.
		{
			if (!useXbox)
			{
				inputAxisH = "p1horizontal";							// Keyboard controls for the mouse.
				inputAxisV = "p1vertical";
				// The mouse uses the same attack button name for keyboard and Xbox.
				attack = "p1Attack";
			} 
			else 
			{	
				inputAxisH = "p1xboxhorizontal";						// Xbox controls for the mouse.
				inputAxisV = "p1xboxvertical";
				attack = "p1Attack";
			}
		}
		else if (playerType == PlayerType.Cat) 							// If the player is the cat, assign axis.
		{
			if (!useXbox)
			{
				inputAxisH = "p2horizontal"; 							// Keyboard controls for the cat.
				inputAxisV = "p2vertical";
				attack = "p2Attack";
			} 
			else 
			{
				inputAxisH = "p2xboxhorizontal"; 						// Xbox controls for the cat.
				inputAxisV = "p2xboxvertical";
				attack = "p2Attack";
			}
		}

	}
	
	//	Physics frame,
	
	void FixedUpdate() 
	{
		float h = Input.GetAxis (inputAxisH); 							// Store the horizontal movement from keypress in a float.
		float v = Input.GetAxis (inputAxisV); 							// Store the vertical movement from keypress in a float.
		
		// Normalising makes diagonal input as fast as straight input. No input stays a zero
		// vector, so no force is added.
		moveDirection = new Vector3 (h , 0.0f, v).normalized; 			// Storing vector 3 and normalizing so that you always move at the same speed, also creates smoother turn.
		// Cat.SpeedBurst multiplies speed temporarily, which raises this force for the burst.
		rigidbody.AddForce(moveDirection * speed);						// AddForce means that we use acceleration, that means better physics when walking against walls.

		// Turning is skipped unless one axis exceeds 0.2, so the model keeps facing its last
		// direction while drifting.
		if (Mathf.Abs(h) > ignoreRotationIfInputAxesAreBelow || Mathf.Abs(v) > ignoreRotationIfInputAxesAreBelow) // Should we ignore rotation, because there's no strong enough changes in input axes?
		// Rotate model.
		model.transform.rotation = Quaternion.LookRotation(Vector3.Lerp(model.transform.forward, rigidbody.velocity, Time.deltaTime * rotationSpeed));

		Debug.DrawRay(transform.position, model.transform.forward * rigidbody.velocity.sqrMagnitude, Color.magenta); // Debug dir, for rotation amount.
		Debug.DrawRay(transform.position, rigidbody.velocity, Color.green); 			// Debug velocity dir.

		// This compares squared speed, so a threshold of 0.5 means a speed of about 0.71.
		if (rigidbody.velocity.sqrMagnitude <= runIdleThreshold) 		// If velocity is less than threshold, play the idle animation, else run.
		{ 
			modelAnimation.CrossFade(idle.name, 0.2f); 					// Cross fade 0.2 sec.
		} 
		else 
		{
			modelAnimation.CrossFade(run.name, 0.2f); 					// Cross fade 0.2 sec.
		}
		
		// Run playback rate is speed / animationScale: a velocity of 10 with scale 20 plays at
		// half speed.
		modelAnimation[run.name].speed = rigidbody.velocity.magnitude / animationScale; // Adjust the speed on the run animation depending on the velocity magnitude. 
	}
}
