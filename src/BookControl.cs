using UnityEngine;

public class BookControl : MonoBehaviour {

    /// <summary>
    /// Turns itself back on whenever it is disabled, so this object stays active.
    /// </summary>
    void OnDisable()
    {
        gameObject.SetActive(true);
    }
}
