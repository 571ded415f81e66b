using UnityEngine;

// script that checks if you are hitting a valid area to put down the bolt(s) :
public class BoltScript : MonoBehaviour {

	public Camera cam;
	private RaycastHit2D hit;
	private HingeJoint2D hj;
	public Sprite[] tex;
	public static GameObject hitOb;

	void Start () { // init vars and stuff
		cam = Camera.main;		
		hitOb = null;
	}

	void FixedUpdate () {
		// A zero-direction ray only tests the point under the mouse.
		hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
		if(hit.rigidbody != null && (hit.transform.tag == "Plank" || hit.transform.tag == "Ball"))
		{  // if mouse is over a placeable object, indicate so and save that GameObject reference
			gameObject.GetComponent<SpriteRenderer>().sprite = tex[1];
			// hitOb is only set in editing mode; GhostSnap needs it non-null to place a bolt, and
			// BoltScript2 hinges onto it.
			if(InGameGUI.Kinem) {hitOb = hit.transform.gameObject;}
		}
		else 	// otherwise nuh uh
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = tex[0];
			hitOb = null; // therefore we have nothing to attach the bolt to
		}
	}
}
