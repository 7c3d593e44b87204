/*
 * Rolls the object like a die when Controller.spin is set. It picks a random speed and duration
 * and slows as time runs down, then creeps until the angle nears a 60-degree step, which becomes
 * number. Meanwhile the static spinning flag blocks GrabRotate drags.
 */
using UnityEngine;

[System.Serializable]
public class Spin2Degrees : MonoBehaviour {

	private float rotSpeed;
	private float rollTime;
	public static bool spinning = false;
	private int number;
	private float angle;
	private float time;

	public void Update () {
		if (Controller.spin) {
			rigidbody.angularVelocity = Vector3.zero;
			
			number = 0;
			rotSpeed = Random.Range(2, 10);
			rollTime = Random.Range(6, 12);
			time = rollTime;
		}
		if (time > 0) {
			spinning = true;
				float ta = time/rollTime;
				angle = (angle + ta * rotSpeed * Time.deltaTime) % 12;
				transform.rotation = Quaternion.Euler(0, angle * 60, 0);
				if (ta < 0.2) {
					if (angle % 1 < 0.05) {
						
						number = Mathf.CeilToInt(angle);
						time = 0;
						spinning = false;
						
						
					}
				} else {
					time -= Time.deltaTime;
				}
		}
	}
}
