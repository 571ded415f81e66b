/*
 * One-shot spring: when a run starts, it shrinks by 0.5 in y. The first collider to enter or stay
 * in its trigger gets force 1000 along its up direction, and the first exit restores the y scale
 * and sets state false. Returning to edit mode rearms it and grows it back only if it never fired.
 */
using UnityEngine;

public class Spring_Push : MonoBehaviour {

	private bool scaled;
	private float force = 1000;
	/// <summary>
	/// state means not yet fired this run; impulse stops OnTriggerStay2D from pushing again after
	/// OnTriggerEnter2D already has.
	/// </summary>
	private bool state = true;
	private bool impulse = true;
	
	void Update(){
		if(scaled==false && InGameGUI.Kinem == false){
			this.gameObject.transform.localScale -= new Vector3(0, .5f, 0);
			scaled = true;
		}
		else if(InGameGUI.Kinem == true && scaled == true && state == false){
			scaled = false;
			state = true;
			impulse = true;
		}
		else if(InGameGUI.Kinem == true && scaled == true && state == true){
			this.gameObject.transform.localScale += new Vector3(0, .5f, 0);
			scaled = false;
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(state == true && InGameGUI.Kinem == false){
			state = false;
			this.gameObject.transform.localScale += new Vector3(0, .5f, 0);
		}
	}
		
	void OnTriggerEnter2D(Collider2D other){
		if(state == true && InGameGUI.Kinem == false){
			float rotation = transform.eulerAngles.z+90;
			Vector2 rotated = Quaternion.AngleAxis(rotation, Vector3.forward) * Vector3.right;
			other.gameObject.rigidbody2D.AddForce(rotated * force);
			impulse = false;
		}
	}
	
	void OnTriggerStay2D(Collider2D other){
		if(state == true && InGameGUI.Kinem == false && impulse == true){
			float rotation = transform.eulerAngles.z+90;
			Vector2 rotated = Quaternion.AngleAxis(rotation, Vector3.forward) * Vector3.right;
			other.gameObject.rigidbody2D.AddForce(rotated * force);
			impulse = false;
		}
	}
}
