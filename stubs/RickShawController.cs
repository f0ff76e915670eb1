// Stand-in for the rickshaw's drive controller, which TruckGamePlay sends ToggleGear, RaceDidPressed
// and RaceDidUnPressed: it keeps the gear and the throttle, and while the throttle is held moves the
// vehicle along its forward (backward in reverse) at a fixed speed. No vehicle physics.
using UnityEngine;

public class RickShawController : MonoBehaviour
{
    public float speed = 5;
    public bool isReverse, isRacing;

    void ToggleGear() { isReverse = !isReverse; }
    void RaceDidPressed() { isRacing = true; }
    void RaceDidUnPressed() { isRacing = false; }

    void Update()
    {
        if (isRacing)
            transform.Translate(Vector3.forward * speed * (isReverse ? -1 : 1) * Time.deltaTime);
    }
}
