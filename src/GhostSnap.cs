using UnityEngine;

// this is an editor script for instantiating prefabs while moving pieces around in editor mode
public class GhostSnap : MonoBehaviour {

	public Camera cam;
	public static bool ghostExists;

	void Start () 
	{ // inits stuff
		cam = Camera.main;
		// While this is true, CheckClick ignores clicks on placed pieces.
		ghostExists = true;
	}

	void Update () // main function
	{
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{// checks against name of the current ghost when you've clicked
			
			if(gameObject.name == "Ghost_HalfPlank(Clone)")
			{
				// Robjs shares index order with counts. Placing leaves counts unchanged; only
				// cancelling adds the piece back. A left click outside the zone does nothing, so
				// the ghost stays held.
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable) // only if you've LMB'd do you get to go insta it
				{// spawns the sprites instead of ghosts, and destroys the ghost
					Instantiate(InGameGUI.Robjs[0],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1)) // otherwise this action means no, I don't want you there
				{	// return the piece count by 1, and destroy the ghost
					InGameGUI.counts[0]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
			if(gameObject.name == "Ghost_Spring(Clone)")
			{
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable)
				{
					Instantiate(InGameGUI.Robjs[1],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1))
				{
					InGameGUI.counts[1]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
			if(gameObject.name == "Ghost_Plank(Clone)")
			{
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable)
				{
					Instantiate(InGameGUI.Robjs[2],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1))
				{
					InGameGUI.counts[2]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
			if(gameObject.name == "Ghost_Magnet(Clone)")
			{
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable)
				{
					Instantiate(InGameGUI.Robjs[3],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1))
				{
					InGameGUI.counts[3]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
			if(gameObject.name == "Ghost_Ball(Clone)")
			{
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable)
				{
					Instantiate(InGameGUI.Robjs[4],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1))
				{
					InGameGUI.counts[4]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
			if(gameObject.name == "Ghost_Bolt(Clone)")
			{// bolt needs to be spawned onto a valid piece, which we check in the bolt's own script
				// BoltScript2 hinges onto BoltScript.hitOb, so without it the bolt would attach to
				// nothing.
				if (Input.GetMouseButtonDown(0) && ZoneControl.placeable && BoltScript.hitOb != null)
				{
					Instantiate(InGameGUI.Robjs[5],transform.position,transform.localRotation);
					Destroy(gameObject);
					ghostExists = false;
				}
				else if (Input.GetMouseButtonDown(1))
				{
					InGameGUI.counts[5]++;
					Destroy(gameObject);
					ghostExists = false;
				}
			}
		}
	
		// this is the part that orients the ghost, keep last
		Vector3 worldPoint = cam.ScreenToWorldPoint(Input.mousePosition);
		// The ghost turns 70 degrees per unit of scroll-wheel axis.
		transform.Rotate(0,0,70*Input.GetAxis("Mouse ScrollWheel"));
		// z is fixed at 10 whatever the mouse depth.
		Vector3 newPos = new Vector3(worldPoint.x,worldPoint.y,10);
		transform.position = newPos;
	}
}
