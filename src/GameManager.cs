using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
public class GameManager : MonoBehaviour
{
    public GameObject Loading;
    public GameObject Settings;
    public Text CameraSens;
    public GameObject SensSlider;
    private float looksens;
    public GameObject pauseMenu;
    public GameObject Controls;
    public GameObject CharacterSelect;
    public GameObject Player;
    public GameObject StartButton;
    public GameObject GrannyScreen;
    public GameObject GrandpaScreen;

    private bool paused;
    public int chosenCharacter = 0;

    void Start()
    {
    Loading.SetActive(true);
    string startNow = "Click To Start!";        
#if UNITY_IOS || UNITY_ANDROID
            startNow = "Tap to Start";        
#endif
        StartButton.GetComponent<UnityEngine.UI.Text>().text = startNow;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Play()
    {
        CharacterSelect.SetActive(true);
        GrandpaScreen.SetActive(false);
    }

    public void CharacterSelectClose()
    {
        CharacterSelect.SetActive(false);
        StartCoroutine(startDelay());
        
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().enabled = true;
            Player.GetComponent<Grandpa>().enabled = false;
        }
        if(chosenCharacter == 1){
            Player.GetComponent<Grandpa>().enabled = true;
            Player.GetComponent<Granny>().enabled = false;
        }
    }

    public void GrannySelect()
    {
        chosenCharacter = 0;
        GrannyScreen.SetActive(true);
        GrandpaScreen.SetActive(false);
    }

        public void GrandpaSelect()
    {
        chosenCharacter = 1;
        GrannyScreen.SetActive(false);
        GrandpaScreen.SetActive(true);
    }

    public void StartClick()
    {
        Scene scene = SceneManager.GetActiveScene();
        if(scene.name == "Main")
        {     
            Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            StartButton.SetActive(false);
            CharacterSelect.SetActive(false);
        StartCoroutine(startDelay());
        }
    }
    
    
    public IEnumerator startDelay()
    {
        Player.GetComponent<ThirdPersonMovement_Crouch>().enabled = true;
        Player.GetComponent<ThirdPersonMovement_Crouch>().m_State = CharacterState.Normal;
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().enabled = true;
        }
        if(chosenCharacter == 1){
            Player.GetComponent<Grandpa>().enabled = true;
        }
        yield return new WaitForSeconds(2);

        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

        yield return new WaitForSeconds(0.1f);

        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        Loading.SetActive(false);
    }

    public void Pause(){
        paused = true;
        Time.timeScale = 0.0f;
        pauseMenu.SetActive(true);
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().hitTorch = true;
        }
    }

    public void Resume(){
        paused = false;
        Time.timeScale = 1.0f;
        pauseMenu.SetActive(false);
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().hitTorch = false;
        }
    }

public void Restart(){
    Scene scene = SceneManager.GetActiveScene();

    if(scene.name == "Main")
    {
        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        StartCoroutine(restartDelay());
        StartButton.SetActive(false);
    }
}

    public IEnumerator restartDelay()
    {
        Player.GetComponent<ThirdPersonMovement_Crouch>().enabled = true;
        Player.GetComponent<ThirdPersonMovement_Crouch>().m_State = CharacterState.Normal;
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().enabled = true;
        }
        if(chosenCharacter == 1){
            Player.GetComponent<Grandpa>().enabled = true;
        }
        
        Resume();
        yield return new WaitForSeconds(2);
        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

        yield return new WaitForSeconds(0.1f);

        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        Loading.SetActive(false);
    }
    public void RestartOtherCaharcter(){
        Resume();
        chosenCharacter = 0;
        GrannyScreen.SetActive(false);
        GrandpaScreen.SetActive(false);
        CharacterSelect.SetActive(true);
    }

    public void ToMenu(){
        SceneManager.LoadScene("Main");
        Time.timeScale = 1.0f;
        AudioListener.volume = 1.0f;
    }

    public void Exit(){
        Application.Quit();
    }
    public void SettingsOn(){
        Settings.SetActive(true);
        paused = true;
        Time.timeScale = 0.0f;
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().hitTorch = true;
        }
    }

    public void SettingsOff(){
        Settings.SetActive(false);
        paused = false;
        Time.timeScale = 1.0f;
        if(chosenCharacter == 0){
            Player.GetComponent<Granny>().hitTorch = false;
        }
    }

    public void MoreGamesAndroid()
    {
        Application.OpenURL("market://details?id=com.examplestudio.games");
    }
    public void MoreGamesIOS()
    {
        Application.OpenURL("itms-apps://itunes.apple.com/developer/example-developer/id0000000000");
    }


}
