/*
 * Runs the main menu panel. At wake it sets up and pre-loads the ad controller; at start it syncs
 * the sign-in controls and shows an opening ad. While enabled it listens for PlayServiceManager
 * sign-in changes, so the sign-in label and the leaderboard and achievement buttons follow the
 * account state. Its button handlers start the map, open the other-games panel, sign in or out, or
 * show the service's boards, and Escape opens the exit dialog.
 */
using UnityEngine;

public class BetaPanel : MonoBehaviour
{
    public UILabel signInOutLabel;
    public GameObject signInOutButton;
    public GameObject leaderboardButton;
    public GameObject achievementButton;
  
    void Awake()
    {
        // Init must run before cache so that an ad can be ready when Start calls LoadStartAd.
        ChartboostController.init();
        ChartboostController.cache();
        signInOutButton.SetActive( false );
    }
  
    void Start()
    {
        SignState();
        LoadStartAd();
    }
  
    void OnEnable()
    {
        if(AudioPlayer.self != null)
        {
            AudioPlayer.self.UIMusic();
        }

        // This is added here and removed in OnDisable, so a hidden panel gets no sign-in callbacks
        // and the handler is never added twice.
        PlayServiceManager.signInEvent += SignState;
    }
  
    void OnDisable()
    {
        PlayServiceManager.signInEvent -= SignState;
    }
  
    public static void LoadStartAd()
    {
        // Shows the cached ad when one is ready and otherwise falls back to LeadboltAndroid. Both
        // paths cache again so the next call can find an ad ready.
        if( ChartboostController.isReady()) 
        {
            ChartboostController.show();
            ChartboostController.cache();
        }
        else
        {
            LeadboltAndroid.showAd();
            ChartboostController.cache();
        }
    }
  
    
    void ClickStart()
    {    
        MapManager.self.StartInitRoads();
    }
    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            PanelManager.self.ShowGameExit();
        }
    }

    void OurGame()
    {
        gameObject.SetActive(false);
        PanelManager.self.ourGamePanel.SetActive(true);
    }
  
    void SignIn()
    {
        // Signing in finishes later and reports through signInEvent, which calls SignState.
        // Signing out refreshes the controls directly.
        if(!PlayServiceManager.self.IsSignIn())
        {
            PlayServiceManager.self.SignIn();
        }
        else
        {
            PlayServiceManager.self.SignOut();
            SignState();
        }
    }
  
    void SignState()
    {
        if(PlayServiceManager.self.IsSignIn())
        {
            Debug.Log("is sign in");
            signInOutLabel.text = "Sign Out";
            leaderboardButton.SetActive( true );
            achievementButton.SetActive( true );
        }
        else
        {
            Debug.Log("is sign out");
            signInOutLabel.text = "Sign In";
            leaderboardButton.SetActive( false );
            achievementButton.SetActive( false );
        }
    }
  
    void ShowLeaderboard()
    {
        Debug.Log("click show leaderboard");
        PlayServiceManager.self.ShowLeadboard();
    }
  
    void ShowAchievements()
    {
        Debug.Log("click show achievement");
        PlayServiceManager.self.ShowAchievements();
    }
}
