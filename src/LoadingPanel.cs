/*
 * Holds the single instance that shows or hides a loading dialog; the dialog starts hidden in
 * Awake.
 */
using UnityEngine;

public class LoadingPanel : MonoBehaviour
{
    public static LoadingPanel self;
    public GameObject loadingDialog;
  
    void Awake()
    {
        self = this;
  
        loadingDialog.SetActive(false);
    }
  
    public void ShowLoading()
    {
        loadingDialog.SetActive(true);
    }
  
    public void Dismiss()
    {
        loadingDialog.SetActive(false);
    }
}
