/*
 * Walks a character to Way while walkNow is set, then hands control to the car. On entering a
 * trigger named like Way it stops and fades; a second later it enables the car UI, lets the car's
 * rigidbody respond to physics, and deactivates itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class MomWalk : MonoBehaviour {

    public NavMeshAgent agent;
    public Transform Way;
    public bool walkNow;
    public GameObject Car;
    public Canvas RCC;
    public GameObject FadCanvas;
    

	// Use this for initialization
	void Start () {
        agent = GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update () {
        if (walkNow)
        {
            // The destination and Walk animation are re-issued each frame only while walkNow is
            // true, and WalkStand(false) stops that.
            agent.SetDestination(Way.position);
            GetComponent<Animator>().Play("Walk");
        }

    }
    public void WalkStand(bool yesC)
    {
        walkNow = yesC;
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == Way.gameObject.name)
        {
            walkNow = false;
             GetComponent<Animator>().Play("Idle");
            StartCoroutine("Wait_Enable");
        }
    }

    IEnumerator Wait_Enable()
    {
        FadCanvas.SetActive(true);
        yield return new WaitForSeconds(1);
        RCC.enabled = true;
        Car.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.SetActive(false);

    }
}
