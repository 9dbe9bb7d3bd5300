/*
 * Opens the store listing for packageName, falling back to a fixed package id when it is null or
 * empty.
 */
using UnityEngine;

public class OurGameButton : MonoBehaviour
{
  public string packageName;
  
  void OnClick()
  {
    if(string.IsNullOrEmpty(packageName)) packageName = "com.obvanex.zhangfeirun";
    Application.OpenURL("https://market.android.com/details?id=" + packageName);
  }
}
