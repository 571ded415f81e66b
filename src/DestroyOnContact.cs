/*
 * Acts as a trigger that destroys whatever enters it unless named as a bowling ball or half plank,
 * and clears GhostSnap.ghostExists when it does.
 */
using UnityEngine;

public class DestroyOnContact : MonoBehaviour {

	string objN;

	void OnTriggerEnter2D(Collider2D other) 
	{
		objN = other.gameObject.name;
		if(objN == "BowlingBall" || objN == "BowlingBall(Clone)" || objN == "PlankHalf" || objN == "PlankHalf(Clone)")
		{}
		else
		{
			Destroy(other.gameObject);
			GhostSnap.ghostExists = false;
		}
		// Destroy is deferred to the end of the frame, so the name is still readable; a ghost
		// removed here hands its piece back to the stock at its type index.
		if(other.gameObject.name == "Ghost_HalfPlank(Clone)"){InGameGUI.counts[0]++;}
		if(other.gameObject.name == "Ghost_Spring(Clone)"){InGameGUI.counts[1]++;}
		if(other.gameObject.name == "Ghost_Plank(Clone)"){InGameGUI.counts[2]++;}
		if(other.gameObject.name == "Ghost_Magnet(Clone)"){InGameGUI.counts[3]++;}
		if(other.gameObject.name == "Ghost_Ball(Clone)"){InGameGUI.counts[4]++;}
		if(other.gameObject.name == "Ghost_Bolt(Clone)"){InGameGUI.counts[5]++;}
	}
}
