/*
 * Runs the challenge-mode fail screen. On enable it shows the collected treasure out of 10. Its
 * buttons restart the challenge, return to the main menu (recycling road pieces and destroying the
 * current ad), or share a random message. ShareMessage keeps its last pick in preMessageIndex, so
 * two shares in a row never use the same text.
 */
using UnityEngine;

public class ChallengeFailPanel : MonoBehaviour
{
    public UILabel treasureLabel;
    private int preMessageIndex;

    private void OnEnable()
    {
        treasureLabel.text = LevelController.self.treasureCount + "/10";
    }

    private void ClickRestart()
    {
        // The player is reset before the panel hides and the challenge starts again.
        Player.self.Restart();
        gameObject.SetActive( false );
        PanelManager.self.StartChallenge();
    }

    private void ReturnToMain()
    {
        Player.self.Restart();
        gameObject.SetActive( false );
        PanelManager.self.mainPanel.SetActive( true );
        MapManager.self.RecycleRoads();
        AdMobController.self.DestroyAd();
    }

    private void AndroidShare()
    {
        SocialManager.AndroidShare("Tinybee Dash : Christmas", ShareMessage());
    }

    /// <summary>
    /// Logs the error text when there is one, otherwise logs the result object.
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
        // Integer Random.Range excludes 7, so values run from 0 to 6, and the loop draws again
        // until the value differs from the last pick. Because preMessageIndex starts at 0, the
        // first share is never case 0.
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
        // A value of 6 lands here and quotes the current score cast to int, e.g. 1234.7 shows as
        // 1234.
        default:
            return "Tinybee Dash : " + (int) Player.self.attribute.CurScore + "? Oh, no, I would run better. But I have no enough revive props.";
        }
    }
}
