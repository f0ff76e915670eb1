using UnityEngine;
using System;
[Serializable]
public class WheelColliderSync : MonoBehaviour
{

	WheelCollider TyreWheelCollider;
	public GameObject TyreWheelColliderGameObject;
	 	
	public virtual void  Start (){
		// Spins and places the visible tyre mesh to match its WheelCollider.
		TyreWheelCollider = TyreWheelColliderGameObject.GetComponent<WheelCollider>();
	}
	
	public virtual void  Update (){
		// rpm/60 gives revolutions per second, times 360 gives degrees per second. For example,
		// 120 rpm is 720 degrees per second.
		transform.Rotate( (TyreWheelCollider.rpm/60) * 360 * Time.deltaTime, 0, 0);
		// The mesh sits where the collider's pose puts it: pushed up by the ground, or at full
		// suspension extension in the air.
		Vector3 wheelPosition;
		Quaternion wheelRotation;
		TyreWheelCollider.GetWorldPose(out wheelPosition, out wheelRotation);
		transform.position = wheelPosition;
		
	}
}
