/*
 * Detects a quick one-finger tap. OnPress records where and when the touch began, and Update
 * cancels it if the finger moves more than 10 pixels or a second finger lands. A release within
 * 0.2 seconds starts a one-second cooldown.
 */
using UnityEngine;

public class AccelerationButton : MonoBehaviour {

	Vector2 pressPosition;

	float pressTime = 0f;

	float attackInterval = 0f;

	void OnPress (bool isPress) {
		if(attackInterval > 0) return;

		if(isPress && Input.touchCount == 1)
		{
			pressPosition = Input.touches[0].position;
			pressTime = Time.realtimeSinceStartup;
		}
		else if(pressTime + 0.2f > Time.realtimeSinceStartup)
		{
			pressTime = -1f;
			attackInterval = 1f;
			
		}
	}

	void Update()
	{
		attackInterval -= Time.deltaTime;
		if(pressTime + 0.2f > Time.realtimeSinceStartup)
		{
			if((Input.touchCount == 1 && Vector2.Distance(pressPosition, Input.touches[0].position) > 10f) || Input.touchCount > 1)
			{
				pressTime = -1f;
			}
		} else if(pressTime > 0f)
		{
			pressPosition = Vector2.zero;
			pressTime = -1f;
		}
	}
}
