/*
 * Lets the player take back a placed piece while the scene is kinematic and no ghost is active.
 * Every piece runs this each frame, hit-tests the point under the mouse, and on a click acts only
 * if that hit is itself. A left click swaps the piece for the InGameGUI.objs entry at its type
 * index, keeping its position and rotation. A right click adds one to that index in
 * InGameGUI.counts. Either way the piece is destroyed.
 */
using UnityEngine;

public class CheckClick : MonoBehaviour {

	private RaycastHit2D hit;

	void Update () 
	{
		// A zero-length ray returns the collider at the cursor point, if any.
		hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			// Clones of one prefab share a name, so the position match picks out this instance;
			// two pieces of one kind at the same position would both react.
			if(hit && !GhostSnap.ghostExists && hit.transform.name == gameObject.name && InGameGUI.Kinem && hit.transform.position == gameObject.transform.position) 
			{// compares the gameobject selected with the gameobject under the mouse
				// this is for reclaiming stuff when clicked with mouse selection
				// if clicked ... yeypmadder
				if(gameObject.name == "PlankHalf(Clone)")
				{
					if (Input.GetMouseButtonDown(0))
					{
						// Index 0 pairs with PlankHalf here and in counts; the other kinds follow
						// as 1 Spring, 2 Plank, 3 Magnet, 4 BowlingBall, 5 Bolt.
						Instantiate(InGameGUI.objs[0],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						// Right click returns the piece to the stock kept in counts.
						InGameGUI.counts[0]++;
						Destroy(gameObject);
					}
				}
				if(gameObject.name == "Spring(Clone)")
				{
					if (Input.GetMouseButtonDown(0))
					{
						Instantiate(InGameGUI.objs[1],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						InGameGUI.counts[1]++;
						Destroy(gameObject);
					}
				}
				if(gameObject.name == "Plank(Clone)")
				{
					if (Input.GetMouseButtonDown(0))
					{
						Instantiate(InGameGUI.objs[2],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						InGameGUI.counts[2]++;
						Destroy(gameObject);
					}
				}
				if(gameObject.name == "Magnet(Clone)")
				{
					if (Input.GetMouseButtonDown(0))
					{
						Instantiate(InGameGUI.objs[3],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						InGameGUI.counts[3]++;
						Destroy(gameObject);
					}
				}
				if(gameObject.name == "BowlingBall(Clone)")
				{
					if (Input.GetMouseButtonDown(0))
					{
						Instantiate(InGameGUI.objs[4],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						InGameGUI.counts[4]++;
						Destroy(gameObject);
					}
				}
				if(gameObject.name == "Bolt(Clone)")
				{
					// The hinge on the target goes with the bolt, or it would pin the target in place.
					Destroy(GetComponent<BoltScript2>().hj);
					if (Input.GetMouseButtonDown(0))
					{
						Instantiate(InGameGUI.objs[5],transform.position,transform.localRotation);
						Destroy(gameObject);
					}
					else if (Input.GetMouseButtonDown(1))
					{
						InGameGUI.counts[5]++;
						Destroy(gameObject);
					}
				}
			}
		}
	}
}
