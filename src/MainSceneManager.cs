/*
 * Holds only an inspector reference to a start road object and has no behaviour.
 */
using UnityEngine;

public class MainSceneManager : MonoBehaviour {
	
	public GameObject startRoad;
}
