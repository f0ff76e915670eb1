/*
 * Places this object at the referenced object's pose once, when it starts.
 */
using UnityEngine;

public class CarPostion : MonoBehaviour {

	public GameObject obj;

	private void Start(){
		transform.position = obj.transform.position;
		transform.rotation = obj.transform.rotation;
	}

	private void Update(){
		
	}
}
