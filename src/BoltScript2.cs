using UnityEngine;


// script that creates a 2d Hinge joint on target object (PRIVA BAWL PLANK) AT SPAAAWNIG
public class BoltScript2 : MonoBehaviour {

	public HingeJoint2D hj;
	public GameObject myObj;
	float ang;
	Vector3 pos;
	float length;
	float theta;

	void Start () {
		if(BoltScript.hitOb != null || myObj != null)
		{
			// A target already assigned is kept; otherwise the hovered piece is used.
			if(myObj == null){myObj = BoltScript.hitOb;}
			ang = myObj.transform.rotation.eulerAngles.z; // ass to the degree
			pos = transform.position - myObj.transform.position; // distance ... woot Mathhhhs	
			length = Mathf.Sqrt(pos.x*pos.x + pos.y*pos.y);
			// The angle is converted to the target's unrotated frame, since anchor is local.
			// Target at 90 degrees, bolt offset (0,1): length 1, theta 0, anchor (1,0).
			theta = Mathf.Atan2(pos.y,pos.x) - ang/180*Mathf.PI; // let's rock those trig gromide
			
			hj = myObj.AddComponent<HingeJoint2D>();
			hj.connectedBody = gameObject.rigidbody2D;
			hj.anchor = new Vector2(length*Mathf.Cos(theta),length*Mathf.Sin(theta));
			hj.connectedAnchor = new Vector2(0,0);
		}
	}
	
	void FixedUpdate () {
		// A bolt whose target is gone removes itself and returns to stock.
		if(myObj == null){Destroy(gameObject); InGameGUI.counts[5]++;} // wellllll, now we're a useless husk, aren't we...
	}
}
