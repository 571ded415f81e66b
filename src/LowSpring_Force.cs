/*
 * Pushes each collider staying in the trigger with force 30 along this object's up direction, with
 * no check of Kinem.
 */
using UnityEngine;

public class LowSpring_Force : MonoBehaviour {

	void OnTriggerStay2D(Collider2D other){
		float rotation = transform.eulerAngles.z+90;
		float force = 30;
		Vector2 rotated = Quaternion.AngleAxis(rotation, Vector3.forward) * Vector3.right;
		other.gameObject.rigidbody2D.AddForce(rotated * force);
	}
}
