/*
 * Holds two needle transforms, a car controller and a gear label assigned in the Inspector; at
 * start it only logs its GameObject's name.
 */
using UnityEngine;

public class DashboardInside : MonoBehaviour
{

    public Transform RPMNeedle;
    public Transform KMHNeedle;
    public RCC_CarControllerV3 RCCController;
    public TextMesh GearLabel;
    void Start()
    {
        Debug.Log("i m here " + this.gameObject.name);
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
}
