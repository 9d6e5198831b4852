using UnityEngine;

public class musicManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Keeps the music playing across scene loads; GameControllerC.DestMusic destroys it by
        // name.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
