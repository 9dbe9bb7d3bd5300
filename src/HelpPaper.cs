/*
 * Hides this help sheet when it is clicked.
 */
using UnityEngine;

public class HelpPaper : MonoBehaviour
{
    private void OnClick()
    {
        gameObject.SetActive(false);
    }
}
