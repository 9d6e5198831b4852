/*
 * Handles the main menu buttons: it initializes the ad service on Start, opens the rate and more
 * links, loads level selection, quits, and toggles music.
 */
using UnityEngine;

using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{

    public string RateLink;
    public string MoreLink;

    public Button VButton;

    public Sprite OnC, offC;

    public bool IsTrigv;
    public AudioSource MusicSource;

    // Use this for initialization
    void Start()
    {

        ConsoliAds.Instance.initialize(true);
    }



    // Update is called once per frame
    void Update()
    {
    }

    public void Rate()
    {
        Application.OpenURL(RateLink);
    }


    public void More()
    {
        Application.OpenURL(MoreLink);

    }
    public void Play()
    {
        Application.LoadLevel("LevelSelection");


    }
    public void Exit()
    {
        Application.Quit();


    }
    public void VolumeSet()
    {
        IsTrigv = !IsTrigv;
        // The flag flips first and is then applied; for example, IsTrigv true becomes false, which
        // sets volume 0 and the off sprite, and the next press restores volume 1 and the on
        // sprite.
        if (!IsTrigv)
        {
            MusicSource.volume = 0;
            VButton.image.sprite = offC;
        }
        if (IsTrigv)
        {
            MusicSource.volume = 1;
            VButton.image.sprite = OnC;
        }
    }
}
