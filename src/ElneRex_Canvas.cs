using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
 
[RequireComponent (typeof (Button))]//video reward button código pra video rewarded
public class ElneRex_Canvas : MonoBehaviour {
	Button myButton;//pegando infos e etc
    public GameObject videoIcon;//pegando o icone do video de cima do botão da otp
    Sprite videoIconSprite;
    public Sprite lockIcon;//pegando o icone lockado do video de cima do botão da otp
    string placementId = "rewardedVideo";//coloque o id do reward video aki(está na página ADS do dashboard da uniyt)
    void Start () {//começar
        myButton = GetComponent<Button>();//infos e etc dnv
        // Keeps the original icon so Update can switch back to it after showing lockIcon.
        videoIconSprite = videoIcon.GetComponent<Image>().sprite;
        // GetInt returns 0 for a missing key, so a new button starts locked. A stored 1 means a
        // video was finished before, so the ad hook and this component are removed at once.
        if(PlayerPrefs.GetInt(this.gameObject.name) == 1)
        {
        	myButton.onClick.RemoveListener(ShowAd);
            Destroy(this);
            Destroy(videoIcon);
            myButton.interactable = true;
            return;
        }
        if (myButton)//código do reward video epô
        {
            myButton.onClick.AddListener(ShowAd);
        }
    }

    void Update () 
    {
        if (myButton) 
        {
            // Checked every frame. The button works only while an ad is ready for the placement,
            // and the icon shows lockIcon whenever it isn't.
            myButton.interactable = Advertisement.IsReady(placementId);
            if(myButton.interactable == true)//caso o botão seja interagivel, exiba o icone de desbloqueado
            {
                videoIcon.GetComponent<Image>().sprite = videoIconSprite;
            }else //caso o botão não seja interagivel, exiba o icone de bloqueado
            {
                videoIcon.GetComponent<Image>().sprite = lockIcon;
            }
        }
    }

    void ShowAd () //hora de mostar o vídeo
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);//vai mostrar o placement id do video
    }

    void HandleShowResult (ShowResult result) //hora de mostrar o resultado do video
    {
        switch (result)
        {
            case ShowResult.Finished://caso o video termine
                Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");
                // Only a finished video saves the unlock. Skipped and Failed keep the listener, so
                // the player can try again.
                PlayerPrefs.SetInt(this.gameObject.name,1);//salvando infos do reward video aki
                myButton.onClick.RemoveListener(ShowAd);
                Destroy(this);
                Destroy(videoIcon);
                myButton.interactable = true;
                break;

            case ShowResult.Skipped://caso o video tenha sido skipado
                Debug.LogWarning("------------------------Video was skipped - Do NOT reward the player-------------------------------");
                break;
               
            case ShowResult.Failed://caso o robo dê bosta ponho o log
                Debug.LogError("---------------------------------Video failed to show-------------------------------------");
                break;
        }
    }
}
