/*
 * Moves the object forward at 3 units per second once Move is called.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
	private bool IsMove = false;
	void Start ()
	{
			
	}

	void Update ()
	{
		if (IsMove == true) {
			transform.Translate (Vector3.forward * Time.deltaTime * 3);
		}
	}
	public void Move(){
		IsMove = true;
	}
}
