/*
 * Sends a NavMesh agent to Way on Start. When it enters a trigger with the same name as Way, it
 * stops, logs its own name and plays Idle.
 */
using UnityEngine;
using UnityEngine.AI;

public class Walking : MonoBehaviour {

    public NavMeshAgent agent;
    public Transform Way;

	// Use this for initialization
	void Start () {
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(Way.position);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.name == Way.gameObject.name)
        {
            agent.isStopped = true;
            print(gameObject.name);
            GetComponent<Animator>().Play("Idle");
        }
    }
}
