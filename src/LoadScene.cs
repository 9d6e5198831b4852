/*
 * Activates the intro object indexed by the current level's numeric name; Play shows an
 * interstitial and then loads the main gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {

    public GameObject[] InsLevels;
    public int lIndex;

    void Awake()
    {
        lIndex = int.Parse(MadLevelManager.MadLevel.currentLevelName);
    }

    void Start()
    {
        InsLevels[lIndex].SetActive(true);
    }

	void Update () {
	
	}
	public void Play()
    {
        ConsoliAds.Instance.ShowInterstitial(1);

        Application.LoadLevel("MainScene");
    }
}
