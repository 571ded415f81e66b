/*
 * While the in-game GUI is active, projects this object and the scene object named BallZoneMarkerB
 * to screen points on every GUI event. It stores them in the static nmA and nmB and, in kinematic
 * mode, shades the box between them translucent green.
 */
using UnityEngine;

public class BallZone : MonoBehaviour {

	public static Vector3 nmA;
	public static Vector3 nmB;
	public Camera cam;

	void Start () {
		cam = Camera.main;
	}

	void OnGUI () {
		if(InGameGUI.GUIActive)
		{
			Vector3 posb = transform.position;
			// World y is negated before projection, with depth fixed at 10.
			nmA = new Vector3(posb.x, -transform.position.y,10f);
			nmA = cam.WorldToScreenPoint(nmA);
			GameObject markerB = GameObject.Find("BallZoneMarkerB");
			posb = markerB.transform.position;
			nmB = new Vector3(posb.x, -markerB.transform.position.y,10f);
			nmB = cam.WorldToScreenPoint(nmB);
			if(InGameGUI.Kinem) {DrawQuad(new Rect(nmA.x,nmA.y,nmB.x-nmA.x,nmB.y-nmA.y), new Color(0, 0.5f, 0, 0.2f), string.Empty);}
		}
	}
	void DrawQuad(Rect position, Color color, string strng) {
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0,0,color);
		texture.Apply();
		// This replaces the shared skin's box background; the texture is released once the box is
		// drawn.
		GUI.skin.box.normal.background = texture;
		GUI.Box(position, strng);
		Destroy(texture);
	}


}
