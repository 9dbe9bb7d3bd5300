/*
 * Runs the endless-run fail screen. On enable it fills crystals, distance and score from the
 * player's attributes. Its buttons restart by handing over to the choose panel, return to the main
 * menu after checking missions, or share a random message. The return path also recycles road
 * pieces and destroys the current ad.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour
{
    public UILabel scoreLabel;
    public UILabel distanceLabel;
    public UILabel crystalLabel;
    private int preMessageIndex;

    private void OnEnable()
    {
        crystalLabel.text = string.Empty + Player.self.attribute.CurCoin;
        // Distance and score are cast to int, so fractions are dropped, e.g. 152.9 shows as 152.
        distanceLabel.text = string.Empty + (int) Player.self.attribute.CurDistance;
        scoreLabel.text = string.Empty + (int) Player.self.attribute.CurScore;
    }

    private void ClickRestart()
    {
        Player.self.Restart();
        PanelManager.self.failPanel.SetActive(false);
        PanelManager.self.choosePanel.SetActive(true);
    }
  
    private void ReturnToMain()
    {
        // Missions are checked only on this path, and before the player is restarted.
        Player.self.checkMission();
        Player.self.Restart();
        gameObject.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
        MapManager.self.RecycleRoads();
        AdMobController.self.DestroyAd();
    }

    private void AndroidShare()
    {
        SocialManager.AndroidShare("Tinybee Dash : Christmas", ShareMessage());
    }

    /// <summary>
    /// Prints the error when one is given, otherwise logs the result object.
    /// </summary>
    private void completionHandler(string error, object result) 
    {
        if(null != error)
        {
            // An error occurred
            Debug.LogError(error);
        }
        else
        {
            // Success!
            ResultLogger.logObject(result);
        }
    }

    private string ShareMessage()
    {
        // Draws values from 0 to 6 until one differs from the last, so back-to-back shares differ.
        // With preMessageIndex starting at 0, the first share is never case 0.
        int value = preMessageIndex;
        while (value == preMessageIndex)
        {
            value = Random.Range(0, 7);
        }
        preMessageIndex = value;

        switch (value)
        {
        case 0:
            return "Tinybee Dash : Life is an attitude, no one can stop me from my treasure, I am nearer.";
        case 1:
            return "Tinybee Dash : Once upon a time, a incredible treasure come to me, but I let it go. If I have a chance again, I will catch it.";
        case 2:
            return "Tinybee Dash : The worst thing in world is playing a game alone.";
        case 3:
            return "Tinybee Dash : An hour game a day gain positive energy in life.";
        case 4:
            return "Tinybee Dash : Friendship doubles your joys, and divides your sorrows.";
        case 5:
            return "Tinybee Dash : Life doesn't have to be perfect, but to be wonderful";
        default:
            // A value of 6 reaches the default case and quotes the current score as a whole
            // number.
            return "Tinybee Dash : " + (int) Player.self.attribute.CurScore + "? Oh, no, I would run better. But I have no enough revive props.";
        }
    }
}
