/*
 * Runs the options screen. On enable it loads the music, effect and sensitivity sliders and the
 * control and language marks from Data.self. Each handler writes its change straight back to
 * Data.self. Control uses 0 for swipe and 1 for acceleration, and language uses 0 for English and
 * 1 for Chinese.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour
{
    public UISlider musicSilder;
    public UISlider effectSlider;
    public UISlider sensitiveSlider;
    public GameObject swipeChooseIcon;
    public GameObject accelerationChooseIcon;
    public GameObject chineseChooseIcon;
    public GameObject englishChooseIcon;
  
    void OpenHomeWeb()
    {
        // Opens a fixed web page in the system browser.
        Application.OpenURL("http://www.obvanex.com");
    }
  
    void OnEnable()
    {
        musicSilder.sliderValue = Data.self.MusicVolumn;
        effectSlider.sliderValue = Data.self.EffectVolumn;
        sensitiveSlider.sliderValue = Data.self.Sensitive;
  
        swipeChooseIcon.SetActive(Data.self.CurrentControl == 0);
        accelerationChooseIcon.SetActive(Data.self.CurrentControl == 1);
  
        englishChooseIcon.SetActive(Data.self.CurrentLanguage == 0);
        chineseChooseIcon.SetActive(Data.self.CurrentLanguage == 1);
    }
  
    void OnSensitiveChange(float val)
    {
        // The clamp keeps sensitivity from 0.1 to 1.0: a slider at 0 saves 0.1.
        Data.self.Sensitive = Mathf.Clamp(val, 0.1f, 1.0f);
    }
  
    void OnEffectChange(float vol)
    {
        Data.self.EffectVolumn = vol;
    }
    void OnMusicChange(float vol)
    {
        Data.self.MusicVolumn = vol;
    }
  
    void ChooseSwipe()
    {
        // Each choose handler saves its value and swaps the two marks itself, without running
        // OnEnable again.
        Data.self.CurrentControl = 0;
        swipeChooseIcon.SetActive(true);
        accelerationChooseIcon.SetActive(false);
    }
  
    void ChooseAcceleration()
    {
        Data.self.CurrentControl = 1;
        swipeChooseIcon.SetActive(false);
        accelerationChooseIcon.SetActive(true);
    }
  
    void ChooseEnglish()
    {
        Data.self.CurrentLanguage = 0;
        englishChooseIcon.SetActive(true);
        chineseChooseIcon.SetActive(false);
    }
  
    void ChooseChinese()
    {
        Data.self.CurrentLanguage = 1;
        englishChooseIcon.SetActive(false);
        chineseChooseIcon.SetActive(true);
    }
  
    void Back()
    {
        gameObject.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
    }
}
