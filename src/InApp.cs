/*
 * Runs a pet selection screen. Next and Back cycle indexMaterial through 0 to LimitIndex with
 * wraparound and update the price, name and age labels, while Update applies the matching material
 * to the pet mesh every frame. BuyPlayer marks the material as owned under its name and locks
 * selection. It also saves the index under the "MNumber" key that the car selection screen writes
 * too, then plays a timed exit that ends in level success.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InApp : MonoBehaviour {

    public SkinnedMeshRenderer playerMesh;
    public Material[] Playermaterial;

    [Space(10)]
    public int[] PurchasePrice;
    public string[] NamePet;
    public string[] AgePet;
     public int indexMaterial;


    [Space(10)]
    public Text _Purchasetext;
    public Text _PetAge;
    public Text _PetName;
    public int LimitIndex;
    public GameObject OutScene;
    public GameObject CanvasFade;
    public GameObject PetScene1, cam;
    public bool Slected;




    // Use this for initialization
    void Start ()
    {
        // Resets timeScale to 1 so the scaled WaitForSeconds delays in Wait_Scene advance.
        Time.timeScale = 1;
        _Purchasetext.text = "$ " + PurchasePrice[indexMaterial].ToString();
        _PetAge.text = AgePet[indexMaterial];
        _PetName.text = NamePet[indexMaterial];
    }
	
	// Update is called once per frame
	void Update () {

        playerMesh.material = Playermaterial[indexMaterial];
    }



    public void Next()
    {
        if (!Slected)
        {
            indexMaterial++;
            // PurchasePrice, NamePet, AgePet and Playermaterial are all read at indexMaterial, so
            // each needs at least LimitIndex + 1 entries.
            if (indexMaterial > LimitIndex)
            {
                indexMaterial = 0;
            }
            _Purchasetext.text = "$ " + PurchasePrice[indexMaterial].ToString();
            _PetAge.text = AgePet[indexMaterial];
            _PetName.text = NamePet[indexMaterial];
        }
    }
    public void Back()
    {
        if (!Slected)
        {
            indexMaterial--;
            if (indexMaterial <0)
            {
                indexMaterial = LimitIndex;
            }
            _Purchasetext.text = "$ " + PurchasePrice[indexMaterial].ToString();
            _PetAge.text = AgePet[indexMaterial];
            _PetName.text = NamePet[indexMaterial];
        }
    }


    public void BuyPlayer()
    {
        if (PlayerPrefs.GetInt(Playermaterial[indexMaterial].name) == 0)
        {
            PlayerPrefs.SetInt(Playermaterial[indexMaterial].name, 1);
        }
        Slected = true;
        // Wait_Scene yields before doing anything, so storing the index after starting it still
        // comes first.
        StartCoroutine("Wait_Scene");
        PlayerPrefs.SetInt("MNumber", indexMaterial);
        indexMaterial = PlayerPrefs.GetInt("MNumber");
    }

    public void Home()
    {
        Application.LoadLevel("MainMenu");
    }

    IEnumerator Wait_Scene()
    {
        // Timeline from BuyPlayer: the fade shows at 1 s, the scene swap happens at 2 s, and
        // success is reported at 5 s.
        yield return new WaitForSeconds(1);
        CanvasFade.SetActive(true);
        yield return new WaitForSeconds(1);
        cam.SetActive(false);
        OutScene.SetActive(true);
        PetScene1.SetActive(false);
        yield return new WaitForSeconds(3);
        GameControllerC.ins.Success(true);
    }




}
