/*
 * Mirrors InGameGUI.Kinem onto the rigidbody each physics step and, on each switch into kinematic
 * mode, restores the pose recorded on the first step.
 */
using UnityEngine;

public class CheckKinem : MonoBehaviour {

	Vector3 pos;
	Quaternion ang;
	bool resetPos;
	bool initPos = true;

	void FixedUpdate () {
		rigidbody2D.isKinematic = InGameGUI.Kinem;
		if (initPos){
			pos = transform.position;
			ang = transform.rotation;
			initPos = false;
		}			
		if(InGameGUI.Kinem && !resetPos){transform.position = pos; transform.rotation = ang; resetPos = true;}
		if(!InGameGUI.Kinem){resetPos = false;}
	}
}
