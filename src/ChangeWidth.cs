/*
 * Stretches or compresses the object's x scale from an input axis and publishes the signed rate in
 * the static changeInLength, which the other scripts poll each frame. The value is positive while
 * lengthening, negative while shortening, and zero when still or at a limit.
 */
using UnityEngine;

public class ChangeWidth : MonoBehaviour {

	public static float changeInLength;
	public float baseAddPull;
	private float width = 1.0f;
	private float length = 1.0f;
	private float height = 1.0f;

	public string axisUsed = "Horizontal";

	public float minimumLength = 0.8f;
	public float maximumLength = 4f;

	public float baseAddPush = 0.2f;
	public float pushMultiplier = 0.5f;
	public float pullMultiplier = 1f;
	public float speedMultiplier = 0.1f;


	private bool alreadyStopped = true;
	private Transform theTransform;


	// Use this for initialization
	void Start () {

		theTransform = GetComponent<Transform>();
		
		width = transform.localScale.z;
		length = transform.localScale.x;
		height = transform.localScale.y;

	}

	// Update is called once per frame
	void Update () {
	

		if (Input.GetAxisRaw(axisUsed) != 0){


			length = transform.localScale.x;
		
			if ((length < maximumLength) && Input.GetAxis (axisUsed) >0.1) {

				// With axis 1 and baseAddPull 0 this gives 1, so scale x grows by speedMultiplier
				// (0.1) per frame, not per second.
				changeInLength = baseAddPull + Input.GetAxisRaw(axisUsed) * pullMultiplier;

				theTransform.localScale = new Vector3 (length + (speedMultiplier*changeInLength), height, width);

					alreadyStopped = false;

			}

			if (length >= maximumLength) {
				changeInLength = 0;
				alreadyStopped = true;
			}

		
		
			if ((length > minimumLength) && Input.GetAxis(axisUsed)< -0.1) {

				// With the defaults and axis -1 this is -0.2 + -0.5 = -0.7, which shrinks x by
				// 0.07 per frame.
				changeInLength = -baseAddPush + Input.GetAxisRaw(axisUsed) * pushMultiplier;

				theTransform.localScale = new Vector3 (length + (speedMultiplier*changeInLength), height, width);
			
					alreadyStopped = false;

			}

			if (length <= minimumLength){
				changeInLength = 0;
				alreadyStopped = true;
			}
		} else if (alreadyStopped == false){

			// When the axis is released the signal is zeroed once, and alreadyStopped keeps later
			// idle frames from rewriting it.
			changeInLength = 0;
			alreadyStopped = true;
		}


	}

}
