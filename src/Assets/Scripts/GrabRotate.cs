using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(MeshCollider))]
public class GrabRotate : MonoBehaviour  {
	
	//numberAverages : The number of frames to include in the 
	//average of the direction/accerleration calculation
	public Rect DragRect;
	private int numberAverages = 3;
	
	private Quaternion originalRotation;
	private Quaternion offsetRotation;
	private float turnStep;
	private float totalTurn;

	public void Awake () {
		//clamp numberAverages to be between 1 and numberAverages inclusive
		numberAverages = Mathf.Clamp(numberAverages,1,numberAverages);
	}
	public void FixedUpdate () {
		transform.Rotate(0, turnStep, 0);
		totalTurn += turnStep;
	}
	
	/// <summary>
	/// Zeroing the quaternion's x and z leaves a rotation about the y axis only, removing tilt each
	/// frame.
	/// </summary>
	public void LateUpdate () {
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
	}
	
	public void OnMouseDown () {
		// While Spin2Degrees.spinning is set, grabbing only shows the alert, once, until
		// clearAlert empties it.
		if (!Spin2Degrees.spinning) {
			rigidbody.angularVelocity = Vector3.zero;
			RaycastHit hit = new RaycastHit();
	 		
	        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	 		if (Physics.Raycast (ray, out hit)) {
				originalRotation = transform.rotation;
				Vector3 r1 = hit.point - this.transform.position;
				// At the first drag frame r1 equals the initial vector, so the rotation reduces to
				// originalRotation and the object does not jump.
				offsetRotation = Quaternion.Inverse(Quaternion.LookRotation(r1));
				StartCoroutine(Spin(r1));
			}
		} else {
			if (Controller.alertMessage == string.Empty) {
				Controller.alertMessage = Controller.grabAlert;
				Controller controller = GameObject.Find("Controller").GetComponent<Controller>();
				controller.StartCoroutine(controller.clearAlert());
			}
		}
	}
	
	public IEnumerator Spin(Vector3 dir) {
		Vector3 r1 = Vector3.zero;
		Vector3 r2;
		
		//Raycast hit
		RaycastHit hit;
		
		//Array to contain the last n calculated directions/accelerations of the object 
		//being dragged
		List<Vector3> directions = new List<Vector3>();
		
		// Zero vectors prefill the history, so an early release averages them in. With 3 averages
		// and one frame, r2 is that vector / 3.
		for (int i = 0; i < numberAverages; i++) {
			directions.Add(r1);
		}
		r1 = dir;
		
		
		
		while (true) {
			//Create a ray from the camera to the position of the mouse
			if (Input.GetButton("Fire1") &&
			    Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition), out hit) &&
			    Input.mousePosition.x >= DragRect.x && 
			    Input.mousePosition.x <= DragRect.y && 
			    Input.mousePosition.y <= DragRect.height && 
			    Input.mousePosition.y >= DragRect.width) {
				//Record the vector from the objects current position to the hit point
				//from the raycast.  This is used to compute an approximation of how fast 
				//the object is moving based on the dragging of the mouse.
				r2 = r1;
				
				//Update r1 to equal the current vector from the objects current position to
				//the hit point from the raycast
				r1 = hit.point - this.transform.position;
				
				//Shift the directions array to the left one position, truncating the old rightmost
				//value and inserting r2 at the rightmost position
				directions.RemoveAt(0);
				directions.Add(r2);
				
				//Immediately set the objects angular velocity to point along the vector to the 
				//current hit point from raycast this frame.
				this.transform.rotation = Quaternion.LookRotation(r1) * offsetRotation * originalRotation;
				
				// Waiting for FixedUpdate keeps drag steps in time with physics.
				yield return new WaitForFixedUpdate();
			} else {
				//If nothing has been hit, compute the average direction/acceleration
				//exerted on the object from previous frames and assign the angular velocity
				//Also exit the while loop
				r2 = Vector3.zero;
				
				foreach (Vector3 d in directions) {
					r2 += d;
				}
				
				r2 /= numberAverages;
				
				this.Kick (r1,r2);
				
				yield return null;
				break;
			}
			
		}
		
	}

	public void Kick (Vector3 r1, Vector3 r2) {
				//Compute the initial velocity of the object based on difference between
				//first vector from object to the first hit point and the current vector from
				//object to hit point divided by the time between frames
				Vector3 r = (r1 - r2) / Time.deltaTime;
				
				//Instantly set the objects angular velocity to velocity of object computed above using an algorithm
				//described in a forum thread
				this.rigidbody.angularVelocity = Vector3.Cross(r1,r) / r1.sqrMagnitude;
				// Only the y component is kept, matching the yaw-only rule in LateUpdate.
				Vector3 angularVelocity = this.rigidbody.angularVelocity;
				angularVelocity.x = 0;
				this.rigidbody.angularVelocity = angularVelocity;
				angularVelocity = this.rigidbody.angularVelocity;
				angularVelocity.z = 0;
				this.rigidbody.angularVelocity = angularVelocity;
	}
}
