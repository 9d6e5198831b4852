/*
 * Reacts to the player entering named or tagged triggers, each mapped to a level step: parking
 * spots, the finish, meeting and pet scenes, the showroom and the volley park. Most branches
 * invoke OnColideCar, and some set PlayerIndex to 1 so Resume restores the car canvas. Several
 * branches end in a delayed GameControllerC success. The checks are independent ifs, so one
 * collider can match more than one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class ParkCar : MonoBehaviour {

    public UnityEvent OnColideCar;
    public float DealyTime;
    public bool IsCmpleteLevel;
    public GameObject MeatingSecne;
    public GameObject meatingImg;
    public GameObject camc;
    public GameObject RCCCam;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Park")
        {
            StartCoroutine("Wait_Park");
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;
            
        }
        if (other.gameObject.tag == "Finish")
        {
            OnColideCar.Invoke();
        }
        if(other.gameObject.name == "ParkHome")
        {
            OnColideCar.Invoke();
        }
        if(other.gameObject.name == "ParkJ")
        {
            MeatingSecne.SetActive(true);
            OnColideCar.Invoke();
            other.GetComponent<MeshRenderer>().enabled = false;
            RCCCam.SetActive(false);
            GameControllerC.ins.PlayerIndex = 1;
        }
        if(other.gameObject.name == "FriendHome")
        {
            MeatingSecne.SetActive(true);
            meatingImg.GetComponent<Canvas>().enabled = false;
            // A culling mask of 0 makes this camera render no layers.
            camc.GetComponent<Camera>().cullingMask = 0;
            StartCoroutine("Wait_Success");
        }
        if (other.gameObject.name == "Pet Scene")
        {
            StartCoroutine("Wait_Scene");
        }

        if (other.gameObject.name == "ShowRoom")
        {
            OnColideCar.Invoke();
            // SceneShowRoom is called by name one second later through Invoke.
            Invoke("SceneShowRoom", 1f);
            GameControllerC.ins.PlayerIndex = 1;
        }
        if (other.gameObject.name == "ParkVolley")
        {
            OnColideCar.Invoke();
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;
        }

    }

    IEnumerator Wait_Park()
    {
        if (gameObject.name == "Car")
        {
            // Only an object named "Car" is frozen, by making its rigidbody kinematic.
            GetComponent<Rigidbody>().isKinematic = true;
        }
        yield return new WaitForSeconds(1);
        OnColideCar.Invoke();
        // With DealyTime 2, a completing park reports success 3 s after entry. Otherwise the
        // meeting scene shows at 3 s and success follows at 50 s (1 + 2 + 2 + 45).
        yield return new WaitForSeconds(DealyTime);
        if (IsCmpleteLevel)
        {
            GameControllerC.ins.Success(true);
        }
        if (!IsCmpleteLevel)
        {
            MeatingSecne.SetActive(true);
            meatingImg.SetActive(true);
            camc.SetActive(false);
            yield return new WaitForSeconds(DealyTime + 45);
            GameControllerC.ins.Success(true);
            meatingImg.SetActive(false);

        }
           

    }

    IEnumerator Wait_Success()
    {
        yield return new WaitForSeconds(3);
        GameControllerC.ins.Success(true);
    }

    IEnumerator Wait_Scene()
    {
        camc.SetActive(true);
        meatingImg.GetComponent<Canvas>().enabled = false;
        yield return new WaitForSeconds(1);
        MeatingSecne.SetActive(true);
        RCCCam.GetComponent<vThirdPersonCamera>().enabled = false;
        RCCCam.GetComponent<Camera>().cullingMask = 0;
        // FindWithTag finds only an active object tagged Player, and the one it returns is
        // deactivated.
        GameObject.FindWithTag("Player").SetActive(false);
    }
    public void SceneShowRoom()
    {
        camc.SetActive(true);
        print("fff");
    }
    IEnumerator Wait_show()
    {
        yield return new WaitForSeconds(1f);
    }


}
