/*
 * Opens the URL set in the inspector when this button is clicked.
 */
using UnityEngine;

public class IphoneGameButton : MonoBehaviour {
  public string url;
  
  void OnClick()
  {
    Application.OpenURL(url);
  }
}
