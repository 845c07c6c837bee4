/*
 * Moves an NPC between formation slots and random wander points. Awake numbers each instance from
 * a static counter, and Start collects the slot transforms of three formation groups. Each Update
 * reads formation keys when the shared ChangeWidth.changeInLength is nonzero, advances the slot
 * index when pulling starts, and wanders while idle. It then steps toward target_transform and
 * retries if the NPC is moved off a reached target.
 */
using UnityEngine;

public class AssignedPositions : MonoBehaviour {

	private enum PushPull {still, pushing, pulling}
	public static int npcCount;
	private int npcNumber;
	private Transform target_transform;

	private Transform _transform;
	public float minSpeed = 0.6f; //speed in world units per second
	public float maxSpeed = 1f; //speed in world units per second

	public GameObject largeSquare;
	public KeyCode largeSquareKey;
	private Transform[] largeSquares = new Transform[4]; 
	public GameObject smallDiamond;
	public KeyCode smallDiamondKey;
	private Transform[] smallDiamonds = new Transform[4]; 
	public GameObject horizontalLine;
	public KeyCode horizontalLineKey;
	private Transform[] horizontalLines = new Transform[4]; 
	private KeyCode currentKeycode;
	private bool horizontalLining;


	public KeyCode switchPositionKey;
	private bool switchingPosition;

	PushPull pushPull_this;


	private Vector3 targetLocation;
	private bool targetReached;
	private float speed;
	private Vector3 rotationRight;
	private Vector3 rotationLeft;

	Animator animator;
	Rigidbody2D theRigidbody2d;
	private float startingMass;

	private float repositionTimer;
	private int attemptsLeft;
	private GameObject wanderTarget;
	private bool wandering;
	private float wanderCycle = 1f;
	private bool waitingToWander;
	private float wanderTimer;
	private Transform[] currentTarget_array;

	// Use this for initialization

	void Awake () {
		// Instances get 0, 1, 2 and so on in Awake order, and this index picks the NPC's slot in
		// each formation array.
		npcNumber = npcCount;
		npcCount++;
		wanderTarget = new GameObject();
	}

	/// <summary>
	/// Fills positionArray with the group's direct children in hierarchy order; the arrays hold
	/// four slots, so a group needs at most four children.
	/// </summary>
	void GetPositionList(GameObject positionGroup, Transform[] positionArray){
		
		int j = -1;
		
		foreach (Transform t in positionGroup.GetComponent<Transform> ())
		{
			j++;
			positionArray[j] = t;

		}
	}

	void Start () {

		_transform = GetComponent<Transform> ();

		GetPositionList(largeSquare,largeSquares);
		GetPositionList(smallDiamond,smallDiamonds);
		GetPositionList(horizontalLine,horizontalLines);

		speed = Random.Range (minSpeed, maxSpeed);
		rotationRight = _transform.rotation.eulerAngles;
		rotationLeft = rotationRight;
		rotationLeft.y = 180f;

		animator = GetComponent<Animator> ();
		theRigidbody2d = GetComponent<Rigidbody2D> ();
		// The integer overload excludes the max, so mass is a whole number from 1 to 8, restored
		// on every walking frame.
		startingMass = Random.Range (1,9);
		theRigidbody2d.mass = startingMass;

		targetReached = true;

		wandering = true;
		waitingToWander = false;

	}

	/// <summary>
	/// Runs only while idle: it picks a 1–4 s wait, and once that elapses it sends the NPC to a
	/// random point with x in [-8, 8] and y in [-5, 0].
	/// </summary>
	void Wander(){

		if(targetReached){

			if(waitingToWander == false){

				wanderCycle = Random.Range (1f,4f);
				waitingToWander = true;

			}

			if(waitingToWander){

				wanderTimer+=Time.deltaTime;

				if(wanderTimer>wanderCycle){

					targetReached=false;
					waitingToWander=false;
					wanderTimer=0;
					wanderTarget.transform.position = new Vector3(Random.Range (-8f,8f),Random.Range (-5f,0),0);
					target_transform = wanderTarget.transform;
					wandering = true;
					LowerArms();
				}

			}
		}

	}

	void LowerArms(){

		animator.SetBool ("rightArmLift", false);
		animator.SetBool ("rightArmLower", true);
		animator.SetBool ("leftArmLift", false);
		animator.SetBool ("leftArmLower", true);
	}

	void MoveToPosition(){

		if (targetReached == false) {

			animator.SetBool ("walking", true);

			// Calculate the position we'll move to
			float distance = speed * Time.deltaTime;
			// Move there
			_transform.position = Vector3.MoveTowards(_transform.position, target_transform.position, distance);

			// Figure out which way we need to be facing
			if (_transform.position.x < target_transform.position.x)
				_transform.rotation = Quaternion.Euler(rotationRight);
			else
				_transform.rotation = Quaternion.Euler(rotationLeft);

			theRigidbody2d.mass = startingMass;
		
			// Exact equality is reached because MoveTowards lands on the target once the remaining
			// distance fits in one step.
			if (_transform.position == target_transform.position) {

				targetReached = true;
				animator.SetBool ("walking", false);
				theRigidbody2d.mass = 0f;

				wandering = true;

				// While attemptsLeft is still 2, meaning no retry has been spent since
				// ChooseTarget, arrival sets a 10–29 s wait (integer range) instead of the 1–4 s
				// one Wander would pick.
				if(attemptsLeft == 2){

					wanderCycle = Random.Range (10,30);
					wanderTimer = 0;
					waitingToWander = true;


				}

			}
		}

		// Catches an NPC marked as arrived that is no longer on its target: after each full second
		// off it, one step is retried, at most twice per ChooseTarget.
		if(targetReached == true && _transform.position != target_transform.position){
			
			repositionTimer+=Time.deltaTime;
			
			if(attemptsLeft>0 && repositionTimer>1){
				
				repositionTimer=0;
				targetReached=false;
				
				// The recursive call walks one step in this frame, and later frames continue
				// through the normal branch because targetReached is now false.
				MoveToPosition();
				attemptsLeft--;
			}
		}

	}

	void ChooseTarget(Transform[] positionList){
	
		targetReached = false;
		attemptsLeft = 2;
		wandering = false;

		currentTarget_array = positionList;
		
		// If npcNumber is beyond the slots, target_transform is left unchanged, so the NPC keeps
		// its previous target.
		if (npcNumber <= positionList.Length - 1) {
			target_transform = positionList [npcNumber]; 
		}

	}


	void SwitchPosition(){
		
		// Advances this NPC to the next slot and wraps to 0 after the highest instance number.
		if(npcNumber == npcCount - 1)
			npcNumber = 0;
		else
			npcNumber ++;
		
		ChooseTarget (currentTarget_array);
		
	}

	void CheckForPositionInput(){

		if (ChangeWidth.changeInLength != 0) {

			if (currentKeycode == horizontalLineKey) {
				
				// Releasing either key drops the line formation, which lets a single held key
				// select its own formation below.
				if(Input.GetKey(largeSquareKey)==false || Input.GetKey(smallDiamondKey) ==false)
					currentKeycode = KeyCode.None;
				
			}
	


			if (currentKeycode != largeSquareKey && Input.GetKey (largeSquareKey) && currentKeycode != horizontalLineKey) {

				currentKeycode = largeSquareKey;
				ChooseTarget (largeSquares);
				Debug.Log (currentKeycode);

			}

			
			if (currentKeycode != smallDiamondKey && Input.GetKey (smallDiamondKey) && currentKeycode != horizontalLineKey) {
				
				currentKeycode = smallDiamondKey;
				ChooseTarget (smallDiamonds);
				Debug.Log (currentKeycode);
				
			}

			
			// Holding both keys picks the line formation. In the first frame both single-key
			// branches also fire, but this later assignment wins.
			if (currentKeycode != horizontalLineKey && (Input.GetKey (smallDiamondKey) == true && Input.GetKey (largeSquareKey) == true)) {
				
				currentKeycode = horizontalLineKey;
				ChooseTarget (horizontalLines);
				Debug.Log (currentKeycode);
				
			}
			
			
		}

	}


	// Update is called once per frame
	void Update () {

		CheckForPositionInput ();


		if (currentTarget_array != null) {
			// Only the change into pulling triggers a switch, so one pull moves the slot once;
			// pushing and stopping just record the state.
			if (ChangeWidth.changeInLength > 0 && pushPull_this != PushPull.pulling) {

				pushPull_this = PushPull.pulling;
				SwitchPosition();

			}
			
			if (ChangeWidth.changeInLength < 0 && pushPull_this != PushPull.pushing) {

				pushPull_this = PushPull.pushing;
				
				
            }

			if (ChangeWidth.changeInLength == 0)
				pushPull_this = PushPull.still;
        }

		if (targetReached && wandering) {

			Wander ();

		}

		// target_transform stays null until Wander or ChooseTarget sets it, and MoveToPosition
		// reads it without checking.
		if (target_transform != null) {

			MoveToPosition();
			
		} 

	}



}
