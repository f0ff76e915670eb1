/*
 * Walks a passenger to its DestinationPosition with a NavMeshAgent and, on arrival, moves it
 * between the drop area and the current level's vehicle. PickHandler assigns the destination,
 * turns the agent on and off, and marks passengers for dropping. This script reports each arrival
 * back through DoorClose, to PickHandler or to DestinationHandler, choosing by the passenger's
 * current parent and its pick/drop flags.
 */
using UnityEngine;

public class MoveCharacter : MonoBehaviour
{
    [HideInInspector]
    public Transform DestinationPosition;
    NavMeshAgent Agent;
    Animator Controller;
    [HideInInspector]
    public float AgentSpeed;
    [HideInInspector]
    public PickHandler MoveController;
    [HideInInspector]
    public DestinationHandler destHandler;
    [HideInInspector]
    public bool reachedAtDestination;
    public GameObject ParentDrop;

    public float speed;

    [HideInInspector]
    public GamePlayController gpController;

    [HideInInspector]
    public bool isPassengerPick, isPassengerDrop;

    private void Awake()
    {
        gpController = FindObjectOfType<GamePlayController>();
    }

    // Start is called before the first frame update
    void Start()
    {
        MoveController = FindObjectOfType<PickHandler>();
        destHandler = FindObjectOfType<DestinationHandler>();
        Controller = GetComponent<Animator>();
        Agent = GetComponent<NavMeshAgent>();
        // The agent stays off until PickHandler.MoveCharacters enables it, so the passenger waits
        // in place until then.
        Agent.enabled = false;
        AgentSpeed = speed;
        isPassengerPick = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Agent.isActiveAndEnabled)
        {
            Controller.SetFloat("Speed", AgentSpeed);
            Agent.destination = DestinationPosition.position;
        }

        // Arrival is detected in the same frame the animator received the old speed, so
        // PassengerHandler's Speed check fails once. It passes on the next frame, after AgentSpeed
        // 0 has been written, as long as the agent is still enabled.
        if (Agent.hasPath && Agent.remainingDistance <= Agent.stoppingDistance)
        {
            reachedAtDestination = true;
            AgentSpeed = 0;
            PassengerHandler();
        }
    }

    public void PassengerHandler()
    {
        if (reachedAtDestination && Controller.GetFloat("Speed") <= 0)
        {
            // Only a boarding passenger is turned to its seat's rotation and sat down.
            if (isPassengerPick)
            {
                Agent.updateRotation = false;
                Agent.transform.rotation = DestinationPosition.rotation;
                GetComponent<Animator>().SetBool("Sit", true);
            }

            // A rider marked for drop moves to ParentDrop and tells DestinationHandler. A waiting
            // passenger boards the vehicle and tells PickHandler, which closes the doors once all
            // passengers have boarded. Each flag is cleared so the same arrival is not handled
            // twice.
            if (transform.parent == gpController.levels[gpController.currentLevel].Vehicle.transform && isPassengerDrop)
            {
                transform.SetParent(ParentDrop.transform);
                destHandler.DoorClose();
                isPassengerDrop = false;
            }
            else if (transform.parent == ParentDrop.transform && isPassengerPick)
            {
                transform.SetParent(gpController.levels[gpController.currentLevel].Vehicle.transform);
                MoveController.DoorClose();
                isPassengerPick = false;
            }
            reachedAtDestination = false;
        }
    }
}
