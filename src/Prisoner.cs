/*
 * Drives a NavMeshAgent around the Waypoints in a loop, starting at the first one and moving on
 * once within 0.01 units of the current target.
 */
using UnityEngine;
using UnityEngine.AI;

public class Prisoner : MonoBehaviour
{
    public NavMeshAgent agent;
    public Transform target;
    public GameObject[] Waypoints;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        target = Waypoints[0].transform;
    }

    void Update()
    {
        Vector3 distanceVector = transform.position - target.position;
        if(distanceVector.magnitude < 0.01f)
        {
            NextWay();
        }
        agent.SetDestination(target.position);
    }

    public void NextWay()
    {
        // The next index comes from finding the current target's object in the array. With 3
        // waypoints, index 3 wraps to 0, and a target not in the array gives -1 + 1 = 0.
        int current = System.Array.IndexOf(Waypoints, target.gameObject) + 1;
        if(current >= Waypoints.Length)
        {
            current = 0;
        }
        target = Waypoints[current].transform;
    }

    private void OnTriggerEnter(Collider col)
    {
        
    }
}
