// Stand-in for NGUI's widgets: UILabel, UISprite, UISlider, UICheckbox and UICamera. They hold the
// state the panels set; nothing is drawn. Taps reach the panels through SendMessage, as NGUI's
// button scripts do.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public class UICheckbox : MonoBehaviour
{
}

/// <summary>Sits on the UI camera and makes it the current one.</summary>
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}
}
