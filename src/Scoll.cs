/*
 * Turns A, W, S, D keys and single-finger swipes into gestures passed to Player.SetGestureId. A
 * swipe is measured from the first touch point, and once one gesture fires, further movement is
 * ignored until all fingers lift.
 */
using UnityEngine;

public class Scoll : MonoBehaviour {
	private bool touchOver=false;
	Vector2 mouse=Vector2.zero;
	Vector2 mouseUp=Vector2.up;
	private float angleValue=0.6f;
	private float length=10;
	
	
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.A)) {
			Player.self.SetGestureId(Gesture.left);
		} else if (Input.GetKeyDown (KeyCode.W)) {		
									Player.self.SetGestureId(Gesture.up);
		} else if (Input.GetKeyDown (KeyCode.S)) {
					Player.self.SetGestureId(Gesture.down);
		} else if (Input.GetKeyDown (KeyCode.D)) {
			Player.self.SetGestureId(Gesture.right);
		}
		
		int count=Input.touchCount;
		if(count==0){
			mouse=Vector2.zero;
			touchOver=false;
			return ;
		}
		if(count==1 && !touchOver){
			Touch sgtouch=Input.GetTouch(0);
			
			if(mouse!=Vector2.zero){
				
				Vector2 curVec=sgtouch.position;
				// angle is the cosine between the drag and screen up: 0.6 or more (within about
				// 53° of up) is up, -0.6 or less is down, between is sideways; the drag must also
				// span 10 pixels on that axis.
				float angle=Vector2.Dot(mouseUp,(curVec-mouse).normalized);
			
				if(angle>=angleValue){
					if(curVec.y-mouse.y>=length){
						Player.self.SetGestureId(Gesture.up);
						touchOver=true;
						return ;
					}
				}else if(angle<=-angleValue){
					if(mouse.y-curVec.y>=length){
						Player.self.SetGestureId(Gesture.down);
						touchOver=true;
						return ;
					}
				}else if(angle>-angleValue && angle<angleValue){
					if(mouse.x-curVec.x>=length){
						Debug.Log("left!!!!!"+(mouse.x-curVec.x));
						Player.self.SetGestureId(Gesture.left);
						touchOver=true;
						return ;
					}else if(curVec.x-mouse.x>=length){
						Debug.Log("right!!!!!"+(curVec.x-mouse.x));
						Player.self.SetGestureId(Gesture.right);
						touchOver=true;
						return ;
					}
				}
			}else{
				
				mouse=sgtouch.position;
			}
		}
	}
}
