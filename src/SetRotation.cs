/*
 * Plays the Animator's Open state on start when OnStartAnim is set. It plays Open when an object
 * tagged Player enters this trigger and Close when it leaves.
 */
using UnityEngine;

public class SetRotation : MonoBehaviour {
    // Use this for initialization

    public bool OnStartAnim;
    void Start () {

        if (OnStartAnim)
        {
            GetComponent<Animator>().Play("Open");
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.tag == "Player")
        {
            GetComponent<Animator>().Play("Open");

        }
    }
    void OnTriggerExit (Collider Other)
    {
        if(Other.gameObject.tag == "Player")
        {
            GetComponent<Animator>().Play("Close");

        }
    }
}
