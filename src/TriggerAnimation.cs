/*
 * While the shared ChangeWidth.changeInLength is nonzero, holding each key lifts that arm and
 * releasing it lowers it. When movement stops, the arm flags stay as last set.
 */
using UnityEngine;

public class TriggerAnimation : MonoBehaviour {

	Animator animator;
	public KeyCode rightArmLift_Key;
	public KeyCode leftArmLift_Key;

	// Use this for initialization
	void Start () {

		animator = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
	
		if (ChangeWidth.changeInLength != 0) {
		
			
			if (Input.GetKey (rightArmLift_Key)) {
		
				// Lift and lower are kept as opposite booleans, and AssignedPositions.LowerArms
				// sets the same four parameters.
				animator.SetBool ("rightArmLower", false);
				animator.SetBool ("rightArmLift", true);
		
			}


			if (!Input.GetKey (rightArmLift_Key)) {
		
				animator.SetBool ("rightArmLift", false);
				animator.SetBool ("rightArmLower", true);
		
			}
		

			if (Input.GetKey (leftArmLift_Key)) {

				animator.SetBool ("leftArmLower", false);
				animator.SetBool ("leftArmLift", true);
			}

			if (!Input.GetKey (leftArmLift_Key)) {
				animator.SetBool ("leftArmLift", false);
				animator.SetBool ("leftArmLower", true);
			}

		}

	}
}
