/*
 * Keeps the camera a fixed distance behind a target in each LateUpdate, easing its yaw and height
 * toward the target's instead of snapping, then aims at the target.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{

    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

	// TruckGamePlay sends the selected vehicle's Transform here.
	public virtual void SelectedCamera (Transform vehicle){
		target = vehicle;
	}
	
	public virtual void  LateUpdate (){
		if (!target)
			return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damping times deltaTime is the fraction of the remaining gap closed in one frame: with
		// rotationDamping 3 at 0.02 s per frame, 6% of the yaw difference.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0.0f, currentRotationAngle, 0.0f);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		Vector3 Pos = transform.position;
		Pos.y = currentHeight;
		transform.position = Pos;
		
		transform.LookAt(target);

    }
}
