using UnityEngine;

public class MatPlayer : MonoBehaviour {

    public SkinnedMeshRenderer playerMesh;
    public Material[] Playermaterial;

	// Use this for initialization
	void Start () {
        // MNumber is 0 when unset; the saved index must lie within Playermaterial.
        playerMesh.material = Playermaterial[PlayerPrefs.GetInt("MNumber")];
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
