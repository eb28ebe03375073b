using UnityEngine;
using UnityEngine.UI;
public class SoundSetting : MonoBehaviour
{
    private int Sound;
    public GameObject picSoundOn;
    public GameObject picSoundOff;
    private GameObject MainCamera;
    // Start is called before the first frame update
    void Start()
    {
        // Defaults to 0 when nothing has been saved yet; only a saved choice sets the volume.
        Sound = PlayerPrefs.GetInt("Sound",0);
        AudioListener.volume = PlayerPrefs.GetInt("Sound",1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

            public void SoundOnOff()
    {
        if(Sound == 1){
            Sound = 0;
            AudioListener.volume = 0;
        }
        else if(Sound == 0){
                Sound = 1;
                AudioListener.volume = 1;
        }
        // Saved on every toggle, so the choice survives a restart.
        PlayerPrefs.SetInt("Sound",Sound);
    }
}
