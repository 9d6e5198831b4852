/*
 * Runs a closing cutscene. On start it fires onStartScene. When SceneFunc is called, it places
 * three characters on marker transforms and starts their animations, then after TimeDelay seconds
 * it reports level success through GameControllerC.ins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class EndScene : MonoBehaviour {

    public UnityEvent onStartScene;
    public float TimeDelay;


    public Transform Mom, Girl, Boy;
    public Transform MomPos, GirlPos, BoyPos;

    // Use this for initialization
    void Start () {
        onStartScene.Invoke();
    }

    IEnumerator Wait_Active()
    {
        Mom.position = MomPos.position;
        Mom.rotation = MomPos.rotation;
        
        Girl.position = GirlPos.position;
        Girl.rotation = GirlPos.rotation;
        
        Boy.position = BoyPos.position;
        Boy.rotation = BoyPos.rotation;
        
        Mom.GetComponent<Animator>().Play("Talk");
        Girl.GetComponent<Animator>().Play("Cheer");
        Boy.GetComponent<Animator>().Play("Cheer");
         

        // Success waits until the talk and cheer animations have played for TimeDelay seconds, and
        // GameControllerC.ins must already be set by its Awake.
        yield return new WaitForSeconds(TimeDelay);
        GameControllerC.ins.Success(true);
    }
    public void SceneFunc()
    {
        StartCoroutine("Wait_Active");
    }
    // Update is called once per frame
    void Update () {
	
	}
}
