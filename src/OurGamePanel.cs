/*
 * Back hides this other-games panel and shows the main menu again.
 */
using UnityEngine;

public class OurGamePanel : MonoBehaviour {
    void Back()
    {
        gameObject.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
    }
}
