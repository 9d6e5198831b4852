/*
 * Runs a car selection screen: Next and Back cycle one visible car through indices 0 to limitIndex
 * with wraparound and show its price, until BuyPlayer locks the choice. BuyPlayer records the car
 * as owned under its object name and stores the index under "MNumber". It then fades out and swaps
 * the showroom camera and canvas for the driveable car and camera at that same index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GerageScene : MonoBehaviour {

    public GameObject[] Cars;
    public int carIndex, limitIndex;
    public int[] priceCar;
    public Text _priceCar;
    public bool Slected;
    public GameObject FadeCanvas;
    public GameObject[] Car_active;
    public GameObject[] Cam_Active;
    public GameObject CamScene;
    public GameObject CanvasScene;

    public Canvas RccCanvas;

  	// Use this for initialization
	void Start () {
        Cars[carIndex].SetActive(true);
        _priceCar.text = "$ " + priceCar[carIndex].ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void Next()
    {
        if (!Slected)
        {
            Cars[carIndex].SetActive(false);
            carIndex++;
            // Wraps forward; for example, with limitIndex 3, stepping from 3 gives 4, which resets
            // to 0, so Cars and priceCar need at least limitIndex + 1 entries.
            if (carIndex > limitIndex)
            {
                carIndex = 0;
            }








            Cars[carIndex].SetActive(true);
            _priceCar.text = "$ " + priceCar[carIndex].ToString();
        }
    }
    public void Back()
    {
        if (!Slected)
        {
            Cars[carIndex].SetActive(false);
            carIndex--;
            if(carIndex < 0)
            {
                carIndex = limitIndex;
            }
            Cars[carIndex].SetActive(true);
            _priceCar.text = "$ " + priceCar[carIndex].ToString();

        }
    }


    public void BuyPlayer()
    {
        if(PlayerPrefs.GetInt(Cars[carIndex].name)== 0)
        {
            PlayerPrefs.SetInt(Cars[carIndex].name, 1);
        }
        Slected = true;
        PlayerPrefs.SetInt("MNumber", carIndex);
        carIndex = PlayerPrefs.GetInt("MNumber");
        // From here Slected stays true, so Next and Back do nothing for the rest of the scene.
        StartCoroutine("Wait_Canvas");
    }


    IEnumerator Wait_Canvas()
    {
        FadeCanvas.SetActive(true);
        yield return new WaitForSeconds(1);
        CamScene.SetActive(false);
        CanvasScene.SetActive(false);
        Car_active[carIndex].SetActive(true);
        Cam_Active[carIndex].SetActive(true);
        RccCanvas.enabled = true;

    }













}
