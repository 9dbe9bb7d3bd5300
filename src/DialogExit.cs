/*
 * Works as the leave-run dialog. Cancel hides it; Confirm resets the player, hides the fail and
 * pause panels, shows the main menu and destroys the current ad.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour {

    void Cancel()
    {
        gameObject.SetActive( false );
    }

    void Confirm()
    {
        gameObject.SetActive(false);
        Player.self.Restart();
        PanelManager.self.failPanel.SetActive(false);
        PanelManager.self.pausePanel.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
        AdMobController.self.DestroyAd();
    }
}
