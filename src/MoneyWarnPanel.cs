/*
 * Shows the not-enough-crystal warning, and both of its buttons hide the panel.
 */
using UnityEngine;

public class MoneyWarnPanel : MonoBehaviour {
  void Close()
  {
    gameObject.SetActive(false);
  }
  
  void GetCrystal()
  {
    gameObject.SetActive(false);
  }
}
