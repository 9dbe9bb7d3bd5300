/*
 * Each trigger entry ends the tutorial level, notifying the panel manager, playing a cheer and
 * logging it.
 */
using UnityEngine;

public class TutorialEndTrigger : MonoBehaviour {

    void OnTriggerEnter()
    {
        Player.self.gameState = GameState.levelEnd;
        PanelManager.self.OnLevelEnd();
        AudioPlayer.self.Cheer();
        Debug.Log("tutorial end");
    }
}
