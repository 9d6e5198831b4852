/*
 * Fires onStartGame TimeDelay seconds after Start. SetPosition lets scene events move PlayerC onto
 * a marker transform, and a SuccessFunc call becomes a level success SuccessTime seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class LevelSetting : MonoBehaviour {

    public float TimeDelay;
    public UnityEvent onStartGame;
    public Transform PlayerC;
    public float SuccessTime;

	// Use this for initialization
	void Start () {
        StartCoroutine("Wait_Start");

    }

    IEnumerator Wait_Start()
    {
        yield return new WaitForSeconds(TimeDelay);
        onStartGame.Invoke();
    }

    public void SetPosition(Transform Pos)
    {
        // Copying the rotation as well makes the player face the marker's forward direction.
        PlayerC.position = Pos.position;
        PlayerC.rotation = Pos.rotation;
    }




    IEnumerator Wait_Success()
    {
        yield return new WaitForSeconds(SuccessTime);
        GameControllerC.ins.Success(true);
    }
    public void SuccessFunc()
    {
        StartCoroutine("Wait_Success");
    }







    // Update is called once per frame
    void Update () {
	
	}
}
