/*
 * Publishes the level-select panel as a static instance and holds the selection marker and colours
 * that its LevelItem tiles use.
 */
using UnityEngine;

public class ChallengePanel : MonoBehaviour
{
    public static ChallengePanel self;
    public SelectedFollow selectedFollow;
    public Color unCompleteColor;
    public Color completeColor;
  
    private void Awake()
    {
        self = this;
    }
  
    void OnEnable ()
    {
  
    }
}
