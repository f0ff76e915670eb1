/*
 * When a collider tagged Cargo enters the trigger, gravity is turned on for both cargo bodies and
 * the animator's Close flag is set. Update turns gravity off again on every frame in which that
 * flag reads true.
 */
using UnityEngine;

public class CargoDeliveryAnim : MonoBehaviour
{

    public Rigidbody Cargo1;
    public Rigidbody Cargo2;

    public Animator Diggi;

 
    void Start()
    {

    }

 
    void Update()
    {
        if(Diggi.GetBool("Close"))
        {
            Cargo1.useGravity = false;
            Cargo2.useGravity = false;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Cargo"))
        {
            Debug.Log("Man collided with cube");
            Cargo1.useGravity = true;
            Cargo2.useGravity = true;
            Diggi.SetBool("Close", true);
        }

    }
}
