/*
 * Works as the quit dialog: Show opens it, Escape or Cancel hides it, and Confirm ends the
 * FlurryUtil session before Application.Quit. Update runs only while the dialog is active, so
 * Escape only closes an open dialog.
 */
using UnityEngine;

public class GameExit : MonoBehaviour {
  
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Cancel();
        }
    }
  
    public void Show()
    {
        gameObject.SetActive(true);
    }

    void Cancel()
    {
        gameObject.SetActive( false );
    }

    void Confirm()
    {
        FlurryUtil.EndSession();
        Application.Quit();
    }
}
