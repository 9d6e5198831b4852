/*
 * Plays the volley animation while an object named "Sphere" is inside this trigger and idles when
 * it leaves. NewFunc runs a fade, swaps the old and new characters and cameras, and reports level
 * success.
 */
using UnityEngine;
using System.Collections;

public class VolleyPlayer : MonoBehaviour {

    public GameObject newMan, oldman;
    public GameObject fadCanvas;
    public GameObject camc;
    public GameObject thirdman, camEnd;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "Sphere")
        {
            GetComponent<Animator>().Play("Volley");
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Sphere")
        {
            GetComponent<Animator>().Play("Idle1");
        }
    }

   public void NewFunc()
    {
        StartCoroutine("Wait_New");
    }
    public void MySuccess()
    {
        GameControllerC.ins.Success(true);
    }
    IEnumerator Wait_New()
    {
        fadCanvas.SetActive(   true);
        yield return new WaitForSeconds(1);
        newMan.SetActive(true);
        oldman.SetActive(false);
        camc.SetActive(false);
        thirdman.SetActive(false);
        camEnd.SetActive(true);
        yield return new WaitForSeconds(2);

        // Success arrives 6 s after NewFunc: 1 s before the swap, 2 s after it, then a 3 s Invoke
        // delay.
        Invoke("MySuccess", 3f);
    }

}
