using UnityEngine;

public class RotateObjectC : MonoBehaviour {

    public float rotateX;
    public float rotateZ,rotateY=5f;
	
	// Update is called once per frame
	void Update () {
        // Rates are in degrees per second, scaled by frame time to keep rotation frame-rate
        // independent.
        transform.Rotate(rotateX*Time.deltaTime, rotateY * Time.deltaTime, rotateZ * Time.deltaTime);
	}
}
