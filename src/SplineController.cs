using UnityEngine;

/// <summary>
/// A smooth closed path through this object's children, taken in name order.
/// </summary>
public class SplineController : MonoBehaviour {
	
	private SplinePoint[] points;
	
	void Awake(){
		Transform[] nodes=new Transform[transform.childCount];
		for(int i=0;i<nodes.Length;i++){
			nodes[i]=transform.GetChild(i);
		}
		System.Array.Sort(nodes,new GameObjectNameComparer());
		points=new SplinePoint[nodes.Length];
		for(int i=0;i<nodes.Length;i++){
			points[i]=new SplinePoint();
			points[i].point=nodes[i].position;
			points[i].nextIndex=(i+1)%nodes.Length;
		}
	}
	
	/// <summary>
	/// The point at fraction t (0..1) of the loop: a Catmull-Rom curve, each node an equal share of
	/// t, so t 0 and 1 are both the first node.
	/// </summary>
	public Vector3 getPoint(float t){
		float pos=Mathf.Repeat(t,1)*points.Length;
		int i=(int)pos%points.Length;
		float u=pos-(int)pos;
		SplinePoint p1=points[i];
		SplinePoint p2=points[p1.nextIndex];
		Vector3 p0=points[(i+points.Length-1)%points.Length].point;
		Vector3 p3=points[p2.nextIndex].point;
		return 0.5f*((2*p1.point)+(p2.point-p0)*u+(2*p0-5*p1.point+4*p2.point-p3)*(u*u)+(3*p1.point-p0-3*p2.point+p3)*(u*u*u));
	}
}
