/*
 * Scripts a shop visit for a NavMesh character. 1.55 s after Start it walks to Ways[0], waits
 * there six seconds facing Seller1, then walks to Ways[1]. There the seller and own dialogue
 * images appear, a talk animation plays, and the level is reported successful. Arrival at a
 * waypoint is detected by trigger colliders whose object name equals the waypoint's name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class JShop : MonoBehaviour
{
    public Animator anim;
    public NavMeshAgent agent;
    public Transform[] Ways;
    public GameObject ourIns, sellerIns;
    public Transform Seller1, seller2;
    public bool Target, Target2;
    public GameObject InsImage, sellerImage;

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
        // While Target is set, the character re-faces Seller1 every frame, so it keeps tracking
        // the seller during the six-second stop.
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

        if (other.gameObject.name == Ways[0].gameObject.name)
        {
            StartCoroutine("Wait_Ins");
        }
        if (other.gameObject.name == Ways[1].gameObject.name)
        {
            anim.Play("Idle");
            sellerIns.SetActive(true);    
            StartCoroutine("Wait_Ins2");
        }
    }

    IEnumerator Wait_Ins()
    {
        anim.Play("Idle");
        Target = true;
        transform.LookAt(Seller1);
        yield return new WaitForSeconds(6);
        agent.SetDestination(Ways[1].position);
        anim.Play("Walk");
        Target = false;

    }
    IEnumerator Wait_Ins2()
    {
        sellerImage.SetActive(true);
        yield return new WaitForSeconds(2);
        InsImage.SetActive(true);
        ourIns.SetActive(true);
        anim.Play("Talk1");
        // Counting from arrival at Ways[1], the images appear at 0 and 2 s, hide at 25 s, and
        // success follows at 27 s.
        yield return new WaitForSeconds(23);
        sellerImage.SetActive(false);
        InsImage.SetActive(false);
        yield return new WaitForSeconds(2);
        GameControllerC.ins.Success(true);
   

    }



}
