// Stand-in for the iTween tweening library: MoveTo slides an object to a position in a straight
// line over the given seconds, then stops. Nothing else of iTween is here.
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float t, d;
	public static void MoveTo(GameObject g,Vector3 p,float s){
		iTween i=g.GetComponent<iTween>() ?? g.AddComponent<iTween>();
		i.from=g.transform.position;
		i.to=p;
		i.t=0;
		i.d=s;
	}
	void Update(){
		if(t<d){
			t=System.Math.Min(t+Time.deltaTime,d);
			float k=t/d;
			transform.position=new Vector3(Mathf.Lerp(from.x,to.x,k),Mathf.Lerp(from.y,to.y,k),Mathf.Lerp(from.z,to.z,k));
		}
	}
}
