/*
 * Shows an exit confirmation panel when Escape is held, tinting it with a random color from
 * arrayOfColors and hiding whichever main-page buttons are assigned. Yes plays the click sound and
 * quits. No plays the sound, resets the panel to white, hides it and brings those buttons back.
 * The rate and more-fun handlers play the click sound and open the Android string fields as URLs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour
{
    public GameObject ExitPopBg;
    public GameObject playOfMainPage;//for restart chance when player select No button
    public GameObject rateOfMainPage;//for restart chance when player select No button
    public GameObject moreFunOfMainPage;//for restart chance when player select No button
    public AudioSource buttonAudioSource;
    public AudioClip buttonClickSound;

    public string RateUs_Android;//use url link
    public string MoreFun_Android;
    public string RateUs_iOS;//use url link
    public string MoreFun_iOS;

    public Color[] arrayOfColors = new Color[7];

    // Use this for initialization
    void Start()
    {
        ExitPopBg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true on every frame Escape is held, so this check makes the tint and
            // hiding happen only on the frame the panel first opens.
            if (!ExitPopBg.activeSelf)
            {
                // Integer Random.Range excludes its upper bound, so with the seven default slots
                // the index is 0 to 6. An empty array would make this index throw.
                ExitPopBg.GetComponent<Image>().color = arrayOfColors[Random.Range(0, arrayOfColors.Length)];
                Debug.Log("Exit Button Pressed");
                ExitPopBg.SetActive(true);
                if (playOfMainPage != null)
                {
                    playOfMainPage.SetActive(false);
                }
                if (rateOfMainPage != null)
                {
                    rateOfMainPage.SetActive(false);
                }
                if (moreFunOfMainPage != null)
                {
                    moreFunOfMainPage.SetActive(false);
                }
            }
        }
    }

    public void YesButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.Quit();
    }

    public void NoButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        ExitPopBg.GetComponent<Image>().color = Color.white;
        ExitPopBg.SetActive(false);
        if (playOfMainPage != null)
        {
            playOfMainPage.SetActive(true);
        }
        if (rateOfMainPage != null)
        {
            rateOfMainPage.SetActive(true);
        }
        if (moreFunOfMainPage != null)
        {
            moreFunOfMainPage.SetActive(true);
        }
    }

    public void rateButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(RateUs_Android);
    }

    public void moreFunButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(MoreFun_Android);
    }
}
