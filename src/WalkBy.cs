/*
 * Walks an NPC toward a randomly chosen object that carries a given tag, turning to face its
 * direction of travel. It starts on a "relaxed" target, and keys switch to the "centerPack",
 * "largeSquare" or "centerHorizontal" tag sets. Landing exactly on a target's position picks a new
 * relaxed target, while entering the target's trigger collider stops movement.
 */
using UnityEngine;

public class WalkBy : MonoBehaviour {

	private Transform _transform;
	public GameObject Npc;
	private int targetAmount;
	private GameObject[] targets = new GameObject[100];
	private Vector3 targetLocation;
	private int targetChoice;
	private GameObject target;
	private Transform targetTransform;

	private bool targetReached = false;
	
	public float minSpeed = 0.6f; //speed in world units per second
	public float maxSpeed = 1f; //speed in world units per second
	private string relaxed = "relaxed";

	private float speed;
	private float timer = 0;
	private float cycle;

	private Vector3 rotationRight;
	private Vector3 rotationLeft;

	public KeyCode centerPack;
	public KeyCode largeSquare;
	public KeyCode centerHorizontal;

	private KeyCode currentKeycode;

	// Use this for initialization

	void Start () {

		_transform = GetComponent<Transform> ();

		speed = Random.Range (minSpeed, maxSpeed);

		ChooseTarget (relaxed);

		// The integer range gives 0 to 4 seconds.
		cycle = Random.Range (0,5);

		rotationRight = _transform.rotation.eulerAngles;
		rotationLeft = rotationRight;
		rotationLeft.y = 180f;



	}
	
	// Update is called once per frame
	void Update () {
	
		if (targetReached == false) {

			// Calculate the position we'll move to
			float distance = speed * Time.deltaTime;
			// Move there
			_transform.position = Vector3.MoveTowards(_transform.position, targetTransform.position, distance);

			// Figure out which way we need to be facing
			if (_transform.position.x < targetTransform.position.x)
					_transform.rotation = Quaternion.Euler(rotationRight);
			else
					_transform.rotation = Quaternion.Euler(rotationLeft);

		
			// Arriving exactly on the target without a trigger hit picks a new relaxed target, so
			// the NPC keeps walking.
			if (_transform.position == targetTransform.position) {

				Debug.Log(this.gameObject + " can't do anything right");
				ChooseTarget(relaxed);

			}
		}


		if (targetReached) {


			timer += Time.deltaTime;

			if(timer>cycle){

			}
		}


		// currentKeycode stops a new target being chosen every frame while the key is held, and
		// pressing the same key again does nothing until another key is chosen.
		if (Input.GetKey(centerPack) && currentKeycode != centerPack) {

			currentKeycode = centerPack;
			ChooseTarget("centerPack");

		}


		if (Input.GetKey(largeSquare) && currentKeycode != largeSquare) {

			currentKeycode = largeSquare;
			ChooseTarget("largeSquare");

		}


		if (Input.GetKey(centerHorizontal) && currentKeycode != centerHorizontal) {

			currentKeycode = centerHorizontal;
			ChooseTarget("centerHorizontal");
			
		}



	}


	void OnTriggerEnter2D (Collider2D other)
	{

		Debug.Log ("other is " + other);

		// Only a collider belonging to the chosen target halts the walk; any other contact is just
		// logged.
		if (other.gameObject == target) {

			targetReached = true;
			Debug.Log ("TARGET REACHED");
		}



	}
	void ChooseTarget(string attraction){

		targetReached = false;

		targetAmount = 0;

		// Replaces the 100-slot array with the search result, so targetAmount ends up equal to its
		// length.
		targets = GameObject.FindGameObjectsWithTag (attraction);

		foreach (GameObject t in targets) {
			targetAmount++;
		}

		// The integer overload excludes the max, so with 3 targets the choice is 0, 1 or 2; with
		// none, target keeps its previous value.
		targetChoice = Random.Range (0, targetAmount);

		if (targetAmount > 0) {

			target = targets [targetChoice];


			Debug.Log (this.gameObject + " choses " + target);

			targetTransform = target.GetComponent<Transform> ();

			Debug.Log ("Target location " + targetTransform.position);

		}
	}
}
