/*
 * During a run, pulls each collider in the trigger toward this object with force ForceMult at any
 * distance, since toTarget/dist is a unit vector.
 */
using UnityEngine;

public class Magnet_Pull : MonoBehaviour {

	public float ForceMult = 25;

	void OnTriggerStay2D(Collider2D other){
		if(InGameGUI.Kinem == false){
			Vector3 toTarget = transform.position - other.transform.position;
			float dist = Vector3.Distance(transform.position, other.transform.position);
			other.gameObject.rigidbody2D.AddForce(ForceMult * toTarget/dist);
		}
	}
}
