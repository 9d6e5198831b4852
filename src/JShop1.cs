/*
 * Moves a NavMesh character to Ways[0] 1.55 s after Start and stops there four seconds facing
 * Seller1, then walks on to Ways[1]. There it idles, turns toward seller2 every frame and plays
 * Talk1 15 seconds later; no level result is reported.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
public class JShop1 : MonoBehaviour
{

    public Animator anim;
    public NavMeshAgent agent;
    public Transform[] Ways;
    public Transform Seller1, seller2;
    public bool Target, Target2;
    

    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        StartCoroutine("Wait_Walk");
    }


    IEnumerator Wait_Walk()
    {
        yield return new WaitForSeconds(1.55f);
        agent.SetDestination(Ways[0].position);
        anim.Play("Walk");

    }






    void Update()
    {
        if (Target)
        {
            transform.LookAt(Seller1);
        }
        if (Target2)
        {
            transform.LookAt(seller2);
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // Arrival is matched by collider name only, so any trigger sharing a waypoint's name also
        // starts the matching step.
        if (other.gameObject.name == Ways[0].gameObject.name)
        {
            StartCoroutine("Wait_Ins");
        }
        if (other.gameObject.name == Ways[1].gameObject.name)
        {
            anim.Play("Idle");
            StartCoroutine("Wait_Ins2");
        }
    }

    IEnumerator Wait_Ins()
    {
        anim.Play("Idle");
        Target = true;
        transform.LookAt(Seller1);
        yield return new WaitForSeconds(4);
        agent.SetDestination(Ways[1].position);
        anim.Play("Walk");
        Target = false;

    }
    IEnumerator Wait_Ins2()
    {
        // Target2 is never cleared, so from here on the character keeps facing seller2.
        Target2 = true;
        yield return new WaitForSeconds(15);
        anim.Play("Talk1");

    }

}
