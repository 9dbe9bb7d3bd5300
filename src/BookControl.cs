using UnityEngine;

public class BookControl : MonoBehaviour {

    /// <summary>
    /// Turns itself back on whenever it is disabled, so this object stays active. The engine
    /// refuses that while the object is being deactivated, so it waits for the next frame.
    /// </summary>
    void OnDisable()
    {
        Invoke("Show", 0);
    }

    void Show()
    {
        gameObject.SetActive(true);
    }
}
