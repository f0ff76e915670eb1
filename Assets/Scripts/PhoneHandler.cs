/*
 * On start, shows BlackOut, turns on PickText one second later, and four seconds after that sets
 * Exit on the blackOut animator, with each step scheduled by Invoke.
 */
using UnityEngine;

public class PhoneHandler : MonoBehaviour
{
    public GameObject Phone;
    public GameObject imagePassenger;
    public GameObject PickText;
    public GameObject BlackOut;
    public Animator blackOut;
    public Animator phoneAnim;

    // Use this for initialization
    void Start()
    {
        PassengerHandler();
    }

    // Update is called once per frame
    void Update()
    {


    }




    void PassengerHandler()
    {
        BlackOut.SetActive(true);
        // Invoke finds these methods by their name strings.
        Invoke("PassengerImagePopUp", 1f);
    }




    void PassengerImagePopUp()
    {


        PickText.SetActive(true);
        Invoke("Disppear", 4f);


    }

    void Disppear()
    {
        blackOut.SetBool("Exit", true);
    }




}
