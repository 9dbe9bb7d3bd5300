using UnityEngine;

/// <summary>
/// One level's camera and world settings, which smoothfollow blends toward.
/// </summary>
[System.Serializable]
public class CameraAttribute {
	public float fogStart;
	public float fogEnd;
	public Color fogColor;
	public Color backgroudColor;
	public float cameraFarValue;
	public float height;
	public float slideHeight;
	public float levelEndHeight;
	public float distance;
	public float heightDamping;
	public float rotationDamping;
	public float bloomIntensity;
	public float jumpSpeed;
}
