/*
 * Orbits a camera around a target from one-finger drag input, and keeps some momentum after the
 * finger lifts. Start sets the speeds, seeds a small starting drift and reads the current angles
 * into x (yaw) and y (pitch). Each LateUpdate turns the pointer change into a smoothed per-frame
 * delta (DiffValue) and adds it to the angles, scaled by speed and distance. It then clamps the
 * angles, places the camera at distance from target.localPosition and aims it at target.position.
 * TrainSelection gives a yaw-only orbit from the opposite side, with yaw clamped to -15..65.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour {

	public Transform target;
	private Rigidbody rigidbody;

	public float distance = 5f;
	public float xSpeed = 105f;
	public float ySpeed = 100f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public float distanceMin = 0.5f;
	public float distanceMax = 15f;
	
	float x;
	float y;
	public bool Scroller;

	public Vector3 IniialValue = new Vector3 (0, 0, 0);
	public Vector3 DiffValue = new Vector3 (0, 0, 0);
	public bool TrainSelection;

	void  Start () {

		xSpeed = 1100f;
		ySpeed = 550f;
		// This drift is applied while not dragging and decays by 10% per frame, so it gives only a
		// brief opening motion.
		DiffValue = new Vector3(-0.0015f,0.001f,0f);
		var angles = transform.localEulerAngles;
		x = angles.y;
		y = angles.x;
			
		rigidbody = GetComponent<Rigidbody>();

		// Make the rigid body not change rotation
		if (rigidbody != null)
		{
			rigidbody.freezeRotation = true;
		}
	}

	void  Update () {
			
	}

	void  LateUpdate () {
		// Two or more touches cancel any momentum.
		if (Input.touchCount > 1) {
			DiffValue = new Vector3(0,0,0);
		}
		if(Input.touchCount == 1)
		{
			if(Input.GetMouseButtonDown(0))
			{
				IniialValue = ConvertToViewport(Input.mousePosition);
				DiffValue = new Vector3(0,0,0);
				Scroller =true;
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				Scroller =false;
			}
			if(Scroller)
			{
				// The change since the last frame is blended in at deltaTime*2, which is about 3%
				// per frame at 60 fps, so the motion is smoothed.
				DiffValue = Vector3.Lerp(DiffValue ,ConvertToViewport(Input.mousePosition) - IniialValue , Time.deltaTime * 2f);
				// The anchor moves every frame, so the next delta is per frame and not since the
				// press.
				IniialValue = ConvertToViewport(Input.mousePosition);
			}
			
			
		}

		if (target) {
			if(Scroller)
			{
				// Example: a 0.01-viewport drag with xSpeed 1100 and distance 5 gives
				// 0.01*1100*5*0.05 = 2.75 degrees of yaw.
				x += DiffValue.x * xSpeed   * distance * 0.05f;
				y += DiffValue.y * ySpeed  * distance * 0.05f;
				
				
			}
			else
			{
				x += DiffValue.x * xSpeed   * distance * 0.05f;
				y += DiffValue.y * ySpeed  * distance * 0.05f;
				// Decay is per frame, not per second: 0.01 becomes 0.009 on the next frame.
				DiffValue.x = Mathf.Lerp(DiffValue.x,0,0.1f);
				DiffValue.y = Mathf.Lerp(DiffValue.y,0,0.1f);
			}
		}
		
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		if (TrainSelection) {
			x = newClampAngle(x);
		}
		
		Quaternion rotation = Quaternion.identity;

		if (!TrainSelection) {
			rotation = Quaternion.Euler (y, x, 0);
		} else {
			rotation = Quaternion.Euler (0, x, 0);
		}
		Vector3 position;

		if(TrainSelection){
			// The sign flip puts the camera on the other side of the target, at -Z when x is 0.
			position = -Vector3.forward * distance;	
		}else{
			position = Vector3.forward * distance;

		}
		Vector3 negDistance = (rotation*position) + target.localPosition;
		transform.localPosition = Vector3.Lerp (transform.position, negDistance, Time.deltaTime * 10f);
		transform.localPosition = negDistance;

		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
	
	/// <summary>
	/// Wraps by 360 only once and only beyond ±360, then clamps. For example, -370 becomes -10 and
	/// then stays -10 under the -20..80 limits.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}



	public static float newClampAngle (float angle) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, -15f, 65f);
	}


	/// <summary>
	/// Dividing by the screen size gives 0..1 fractions, so drag speed does not depend on
	/// resolution.
	/// </summary>
	private Vector3 ConvertToViewport (Vector3 MousePos)
	{
		return new Vector3 (MousePos.x /Screen.width,MousePos.y /Screen.height ,0);
	}
}
