/*
 * Entering while the player's magnet time is positive pulls the parent toward the player every
 * frame.
 */
using UnityEngine;

public class CoinMove : MonoBehaviour {

	bool actived = false;
	float startTime = 0f;
	Transform tr;

	void Awake()
	{
		tr = transform.parent;
	}

	void OnEnable()
	{
		actived = false;
	}

	void Update()
	{
		if(!actived) return;

		// The Lerp factor grows by 5 per second, reaching 1 after 0.2 seconds, which lands the
		// parent on the player.
		startTime += Time.deltaTime * 5;
		tr.position = Vector3.Lerp(tr.position, Player.self.transform.position, startTime);
	}

	void OnTriggerEnter()
	{
		if(Player.self.magnetLastTime > 0)
		{	
			actived = true;
			startTime = 0f;
		}
	}
}
