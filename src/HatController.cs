using UnityEngine;

public class HatController : MonoBehaviour {

	public Camera cam;
	private float maxWidth;

	void Start() // forcing the camera to refresh and inits stuff
	{
		if(cam == null) {cam = Camera.main;}
		Vector3 sceneEdge= new Vector3(Screen.width,Screen.height,0);
		Vector3 worldEdge = cam.ScreenToWorldPoint(sceneEdge);
		
		float spriteWidth = (renderer.bounds.extents.x);
		// extents is already half the width. Right edge 8 and extents 1 give maxWidth 7.
		maxWidth = worldEdge.x - spriteWidth;

	}
	
	void FixedUpdate () // main function
	{
		Vector3 rawMousePos = cam.ScreenToWorldPoint(Input.mousePosition);
		Vector3 mousePos = new Vector3(rawMousePos.x,0,0);
		float newX = Mathf.Clamp(mousePos.x, -maxWidth, maxWidth); // keeps it within bounds

		mousePos = new Vector3(newX, mousePos.y, mousePos.z);
		// MovePosition moves through physics, so collisions still apply; y always stays 0.
		rigidbody2D.MovePosition(mousePos); // the actual moving
	}
}
